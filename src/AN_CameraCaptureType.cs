/// <summary>
/// Members are numbered implicitly from 0, so reordering them changes their values.
/// </summary>
public enum AN_CameraCaptureType
{
	Thumbnail,
	FullSizePhoto
};
