using quaberia.common.util;


namespace quaberia.renderer.shapes
{
	/// <summary>
	/// This class represents a Circle-Shape
	/// </summary>
	public class CircleShape:QuabeRiaShape
	{
	
        /// <summary>
		/// The thickness of the line of this CircleShape
        /// </summary>
        private int linethickness = 0;
		
		/// <summary>
		/// The radius of the x-axis of the outer Ellipse
		/// </summary>
		private int radiusX = 0;
		/// <summary>
		/// The radius of the y-axis of the outer Ellipse
		/// </summary>
		private int radiusY = 0;
		
		/// <summary>
		/// Controls if the outer ellipse is filled or not
		/// </summary>
		private bool fill = false;
		
		/// <summary>
		/// The border color of the outer ellipse.
		/// </summary>
		private ColorInfo borderColor;
		
		
		/// <summary>
		/// The fill color of the outer ellipse.
		/// </summary>
		private ColorInfo fillColor;
		
		/// <summary>
		/// fill defaults to false.
		/// </summary>
		public virtual bool isFill(){
			return fill;
		}
		
		public virtual void  setFill(bool _fill){
			fill = _fill;
		}
		
		/// <summary>
		/// Line thickness starts at 0.
		/// </summary>
		public virtual int getLinethickness(){
			return (linethickness);
		}
		
		public virtual void  setLinethickness(int _linethickness){
			linethickness = _linethickness;
		}

		/// <summary>
		/// borderColor and fillColor stay null until set, so readers must handle null.
		/// </summary>
		public virtual ColorInfo getBorderColor() {
			return (borderColor); 
		}
		
		public virtual void  setBorderColor(ColorInfo _borderColor)  {
			borderColor = _borderColor;
		}
		public virtual ColorInfo getFillColor() { 
			return (fillColor); 
		}
		
		public virtual void  setFillColor(ColorInfo _fillColor)  {
			fillColor = _fillColor;
		}
		
		/// <summary>
		/// The two radii are independent, so unequal values describe an ellipse. Both start at 0.
		/// </summary>
		public virtual int getRadiusX(){
			return radiusX;
		}
		
		public virtual void  setRadiusX(int _radiusX){
			radiusX = _radiusX;
		}
		
		public virtual int getRadiusY(){
			return radiusY;
		}
		
		public virtual void  setRadiusY(int _radiusY){
			radiusY = _radiusY;
		}
		
		
	}
}
