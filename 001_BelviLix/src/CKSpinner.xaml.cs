namespace BelviLix;

/// <summary>
/// Its properties have setters only, so they can be set from XAML but never read back.
/// </summary>
public class CKSpinner : Grid
{

	// Set Type as object so, this spinner can work for all type.
	public object SelectedValue
	{
		set
		{
		}
	}

	public IEnumerable<object> ItemSource
	{
		set
		{
		}
	}
	public int MinimumValue
    {
        set
        {
        }
    }
    public int MaximumValue
    {
        set
        {
        }
    }

    public CKSpinner()
	{
	}
}
