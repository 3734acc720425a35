using BelviLix.Mobile.Data;
using System.Collections.Generic;


namespace BelviLix.Common
{
    /// <summary>
    /// Wrapper class that wraps a collection of <see cref="UserDevice"/>
    /// </summary>
  public class UserDevices:Dictionary<string,  UserDevice>, INeedSourceGeneratorWithSTJ
    {
    }
}
