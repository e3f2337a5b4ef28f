/*
 * Shape that adds an image source string and an integer vertical alignment, 0 by default, to
 * QuabeRiaShape and relies on the inherited move methods.
 */
namespace quaberia.renderer.shapes {

    public class ImageShape : QuabeRiaShape {

        private string source;
        private int valign = 0;

        public virtual string getSrc() {
            return this.source;
        }

        public virtual void setSrc(string _src) {
            this.source = _src;
        }

        public virtual int getValign() {
            return valign;
        }

        public virtual void setValign(int _valign) {
            this.valign = _valign;
        }
    }
}
