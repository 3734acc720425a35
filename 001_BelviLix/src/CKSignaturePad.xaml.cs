/*
 * A signature capture control that adds nothing to the toolkit DrawingView it extends.
 */
namespace BelviLix;

using CommunityToolkit.Maui.Views;

public class CKSignaturePad : DrawingView
{
	public CKSignaturePad()
	{
    }

}
