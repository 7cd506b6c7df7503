/*
 * Groups two CPointD points, one CPointS marker, a title and a note into one mutable record.
 */
using TypesPoint;

internal sealed class PointRecord
{
	public CPointD Origin;
	public CPointD Target;
	public CPointS Marker;
	public string Title;
	public string Note;
}
