/*
 * Lays out an under-script construct in which child 0 is the base and child 1 is the script placed
 * beneath it. When the style is not display style and limits are movable, placement goes to
 * SubPanel as for a subscript. Otherwise both children are stretched horizontally once to the
 * wider one's width, aligned, and stacked with a gap. Baseline and axis follow the base, so the
 * construct lines up with its neighbours by the base.
 */
using quaberia.common;
using quaberia.common.dict;
using quaberia.common.mathml.beans;
using quaberia.renderer.shapes;
using quaberia.renderer.panels;

namespace quaberia.renderer.panels {
    public class UnderPanel : Panel {

        /// <summary>
        /// Records that the one-time horizontal stretch has run, so later layout passes only
        /// reposition.
        /// </summary>
        private bool stretchedH = false;

        public UnderPanel(MathMLBean _bean, Panel _parent) : base (_bean, _parent) {

        }


        public override void positionChildren() {
            UnderBean bean = (UnderBean) getBean();
            Contenu _contenu = getContenu();
            bool _isAccent = bean.isAccentunder();
            string _align = bean.getAlign();
            string _underSpace = bean.getUnderSpace();

            Panel _base = (Panel) _contenu.getPanelChildren().get(0);
            Panel _sub = (Panel) _contenu.getPanelChildren().get(1);
            int _maxWidth = _sub.getWidth();
            if (_base.getWidth() > _maxWidth)
			_maxWidth = _base.getWidth();

            if (!bean.getStyle().isDisplaystyle() && bean.getMovablelimits()) {
                SubPanel.postionPanels(_base, _sub, "0", "0");
            } else {
                postionPanels(_base, _sub, _isAccent, _align, _underSpace, _maxWidth, getDir(), this.stretchedH);
                // The first stretch changes child sizes after they were measured, so the flag is
                // raised to force another calculateDimension pass; stretchedH then stops it being
                // raised again, which lets the loop finish.
                if (!stretchedH) {
                    setChangedDimension(true);
                }
                stretchedH = true;
            }


        }

        public override void calculateBaseline() {
            Contenu _contenu = getContenu();
            Panel _base = (Panel) _contenu.getPanelChildren().get(0);
            if (_base.getBaseline() != RendererManager.NOT_SET_VALUE) {
                // The base's baseline already includes its own top edge, so adding its Y gives a
                // position in this panel's content.
                _contenu.setBaseline(_base.getY() + _base.getBaseline());
            }
        }


        public override void calculateAxisLine() {
            base.calculateAxisLine();
            Contenu _contenu = getContenu();
            Panel _base = (Panel) _contenu.getPanelChildren().get(0);
            if (_base.getAxis() != RendererManager.NOT_SET_VALUE) {
                _contenu.setAxis(_base.getY() + _base.getAxis());
            }
        }


        public override void calculateSuperscriptLine() {
            Contenu _contenu = getContenu();
            if (_contenu.getBaseline() != RendererManager.NOT_SET_VALUE) {
                _contenu.setSuperscriptline(_contenu.getBaseline());
            } else {
                // Without a baseline, the superscript line falls to the bottom of the content.
                _contenu.setSuperscriptline(_contenu.getContenuHeight());
            }
        }

        /// <summary>
        /// Centred placement uses x = (maxWidth − width) / 2; e.g. maxWidth 30 and script width 10
        /// give x 10. "right" in ltr, and "left" in rtl, put both children against the right edge;
        /// any other align leaves X unchanged. The base keeps its Y and the script goes below it.
        /// </summary>
        public static void postionPanels(Panel _base, Panel sub, bool accent, string align, string underSpace, int maxWidth, string dir, bool stretched) {
            if (!stretched) {
                // Each target width is maxWidth minus the child's own horizontal edges, so the
                // child's outer width can reach maxWidth.
                _base.stretchContentHorizontal(maxWidth - _base.getWidthLeft() - _base.getWidthRight());
                sub.stretchContentHorizontal(maxWidth - sub.getWidthLeft() - sub.getWidthRight());
            }
            int _spaceX = 0;
            if (!accent) {
                // The gap is the underSpace length resolved against the base height; an accent
                // sits directly under the base with no gap.
                _spaceX = (int) LengthUtil.getLength(underSpace, _base.getHeight());
            }
            if ("rtl" == dir) {
                if (align == null || "center" == align) {
                    sub.setX((maxWidth - sub.getWidth()) / 2);
                    _base.setX((maxWidth - _base.getWidth()) / 2);
                } else if ("left" == align || align == null) {
                    sub.setX(maxWidth - sub.getWidth());
                    _base.setX(maxWidth - _base.getWidth());
                }
            } else {
                if (align == null || "center" == align) {
                    sub.setX((maxWidth - sub.getWidth()) / 2);
                    _base.setX((maxWidth - _base.getWidth()) / 2);
                } else if ("right" == align) {
                    sub.setX(maxWidth - sub.getWidth());
                    _base.setX(maxWidth - _base.getWidth());
                }
            }
            sub.setY(_base.getY() + _base.getHeight() + _spaceX);
        }

        public override bool isVerticalStretchy() {
            Contenu _contenu = getContenu();
            Panel _base = (Panel) _contenu.getPanelChildren().get(0);
            return _base.isVerticalStretchy();
        }


        public override void stretchContentVertical(int maxHeight) {
            Contenu _contenu = getContenu();
            Panel _base = (Panel) _contenu.getPanelChildren().get(0);
            // oldHeight is the part of the content not taken by the base, and the base is given
            // the rest; e.g. maxHeight 50, content 30 and base 20 give oldHeight 10 and a stretch
            // target of 40.
            int oldHeight = _contenu.getContenuHeight() - _base.getHeight();
            _base.stretchContentVertical(maxHeight - oldHeight);
            setChangedDimension(true);
        }

    }
}
