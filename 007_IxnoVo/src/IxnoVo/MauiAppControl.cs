using Microsoft.Maui.Controls;

namespace IxnoVo;

public class MauiAppControl : Application
{
}
