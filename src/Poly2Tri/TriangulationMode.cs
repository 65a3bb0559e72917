/*
 * Three triangulation modes: unconstrained, constrained and polygon, valued 0 to 2.
 */
namespace Poly2Tri {
	public enum TriangulationMode {
		Unconstrained = 0,
		Constrained = 1,
		Polygon = 2
	}
}
