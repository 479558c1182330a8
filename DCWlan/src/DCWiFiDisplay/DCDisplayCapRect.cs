/*
 * Plain holder for the four integer edges of a capture rectangle, copied field by field into the
 * display server's rectangle.
 */
namespace Pritebex.DCWiFiDisplay
{

public class DCDisplayCapRect
{
	public int Left;
	public int Right;
	public int Top;
	public int Bottom;

	public DCDisplayCapRect(int left, int right, int top, int bottom)
	{
		this.Left = left;
		this.Right = right;
		this.Top = top;
		this.Bottom = bottom;
	}

	public DCDisplayCapRect()
	{
	}
}

}
