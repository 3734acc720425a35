/*
 * Declares a shell type that adds nothing to CKBaseShell.
 */
using Microsoft.Maui.Controls;

namespace BelviLix;

public class CKDeepLinkShell : CKBaseShell;
