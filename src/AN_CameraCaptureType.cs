/// <summary>
/// The choice between thumbnail and full-size photo capture, valued 0 and 1 by default.
/// </summary>
public enum AN_CameraCaptureType {
	Thumbnail,
	FullSizePhoto
}
