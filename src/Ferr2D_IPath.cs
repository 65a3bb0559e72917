/// <summary>
/// Declares a single Build call whose flag asks for a full rebuild.
/// </summary>
public interface Ferr2D_IPath {
	void Build(bool aFullRebuild);
}
