namespace evtedor.lanvetor.defTypes{
	/// <summary>
	/// Both coordinates are required doubles and are kept without truncation.
	/// </summary>
	public class Vector2{
		public Vector2(object value){
			this._x= haxe.lang.Runtime.getField_f(value, "x", 120,true);
			this._y= haxe.lang.Runtime.getField_f(value, "y", 121,true);
		}
		
		
		protected double _x;
		
		protected double _y;
		
		public double y {
			get {
				return this._get_y();
			}
		}
		
		
		public double x {
			get {
				return this._get_x();
			}
		}
		
		
		protected double _get_x() {
			return this._x;
		}
		
		
		protected double _get_y() {
			return this._y;
		}
		
		
	}
	
	
}
