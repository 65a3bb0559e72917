/*
 * Lists triangulation algorithms; DTSweep, valued 0, is the only member.
 */
namespace Poly2Tri {
	public enum TriangulationAlgorithm {
		DTSweep = 0
	}
}
