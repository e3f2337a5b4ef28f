using System;


namespace quaberia.renderer.shapes
{
	/// <summary>
	/// This class represents a path action
	/// </summary>
	public class PathAction
	{

        /// <summary>
        /// The type of path action
        /// </summary>
		private String type;
		
        /// <summary>
        /// The X-Coordinate of the path point
        /// </summary>
		private double patxX = 0;
        /// <summary>
        /// The Y-Coordinate of the path point
        /// </summary>
		private double pathY = 0;
        /// <summary>
        /// The X-Coordinate of the pathpoint (the second X-coordinate, used to draw a quadratic bezier curve)
        /// </summary>
		private double pathX1 = 0;
        /// <summary>
        /// The Y-Coordinate of the pathpoint (the second Y-coordinate, used to draw a quadratic bezier curve)
        /// </summary>
		private double pathY1 = 0;

        /// <summary>
        /// constructor method of the PathAction class
        /// </summary>
        /// <param name="_type">The type of path action</param>
		public PathAction(String _type){
			// The type is fixed at construction because there is no setter for it.
			type = _type;
		}
		
		/// <summary>
		/// Returns the type of this PathAction
		/// </summary>
		/// <returns>the type of this PathAction</returns>
		public virtual String getType(){
			return type;
		}
		
        /// <summary>
		/// The X-Coordinate of the path point
        /// </summary>
		/// <returns>The X-Coordinate of the path point</returns>
		public virtual double getX(){
			// Coordinates default to 0 until they are set.
			return patxX;
		}
		
        /// <summary>
        /// This sets the main point that getX returns.
        /// </summary>
        public virtual void setX(double _x){
			patxX = _x;
		}
		
        /// <summary>
		/// The Y-Coordinate of the path point
        /// </summary>
		/// <returns>the Y-Coordinate of the path point</returns>
		public virtual double getY(){
			return pathY;
		}
		
		public virtual void setY(double _y){
			pathY = _y;
		}
		
        /// <summary>
		/// The X-Coordinate of the pathpoint (the second X-coordinate, used to draw a quadratic bezier curve)
        /// </summary>
        /// <returns>The X-Coordinate of the pathpoint</returns>
		public virtual double getX1(){
			return pathX1;
		}
		
		/// <summary>
		/// X1 and Y1 hold the second point of a quadratic Bezier curve. For other action types they
		/// stay 0 unless set.
		/// </summary>
		public virtual void setX1(double _x1){
			pathX1= _x1;
		}
		
        /// <summary>
		/// The Y-Coordinate of the pathpoint (the second Y-coordinate, used to draw a quadratic bezier curve)
		/// </summary>
		/// <returns>The Y-Coordinate of the pathpoint</returns>
		public virtual double getY1(){
			return pathY1;
		}
		
		public virtual void setY1(double _y1){
			pathY1 = _y1;
		}
			
		
	}
}
