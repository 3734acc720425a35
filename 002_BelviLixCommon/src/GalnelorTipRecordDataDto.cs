/*
 * Tip settings: flags for enabling tips and custom tips, an Is_percentage flag, and three numeric
 * tip options named Option2 to Option4.
 */
namespace BelviLix.Common;

public class GalnelorTipRecordDataDto
{
    public bool Is_tip_enabled { get; set; }
    
    public bool Is_percentage { get; set; }
    
    public double Option2 { get; set; }
    
    public double Option3 { get; set; }
    
    public double Option4 { get; set; }
    
    public bool Is_custom_tip_enabled { get; set; }
}
