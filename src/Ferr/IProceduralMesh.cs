/*
 * Exposes a mesh, its MeshFilter and a Build call with a full-build flag.
 */
using UnityEngine;

namespace Ferr {
	public interface IProceduralMesh {
		Mesh MeshData { get; }
		MeshFilter MeshFilter { get; }
		void Build(bool aFullBuild);
	}
}
