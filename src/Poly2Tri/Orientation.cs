/*
 * Three orientation results: clockwise, counter-clockwise and collinear, valued 0 to 2.
 */
namespace Poly2Tri {
	public enum Orientation {
		CW = 0,
		CCW = 1,
		Collinear = 2
	}
}
