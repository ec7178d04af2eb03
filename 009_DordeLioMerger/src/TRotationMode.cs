/// <summary>
/// Rotation of a source imager's frame, in the order of FormImagerConfig's radio buttons and
/// their images; rmReltative is a free angle set by dragging the outline in the preview.
/// </summary>
public enum TRotationMode
{
	rmOff,
	rmCW90,
	rmACW90,
	rmCW180,
	rmCWHorzDia,
	rmCWVertDia,
	rmACWHorzDia,
	rmACWVertDia,
	rmUserDef,
	rmReltative
}
