/*
 * Applies a CKEditor's CursorColor through MapCKEditreCursorColor, skipping null so the native
 * tint is kept.
 */
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

namespace BelviLix.Mobile.iOS.SDK
{
	public partial class CKEditorHandler : EditorHandler
	{
		private static void MapCKEditorHandlerCursorColor(CKEditorHandler handler, CKEditor editor)
		{
			if (editor.CursorColor == null)
				return;
			MapCKEditreCursorColor(handler, editor);
		}
	}
}
