/*
 * Lists per-file actions with explicit values 0 to 3, Leave being zero and so the default.
 */
namespace SelvaVex.Director.Client.FileServices {
	public enum FileMode {
		Leave = 0,
		Add = 1,
		Update = 2,
		Delete = 3
	}
}
