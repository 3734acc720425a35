/*
 * Declares storage for one deferred async connect action, either without arguments or with a
 * stored argument of type T, plus which form applies.
 */
using System;
using System.Threading.Tasks;

namespace BelviLix.Common;

public class ConnectRequest<T> where T : class
{
    private readonly ConnectRequestType type;

    private Func<Task<bool>> Action_0 { get; }
    private T Argument_1 { get; }
    private Func<T, Task<bool>> Action_1 { get; }

    private ConnectRequest(Func<Task<bool>> action_0)
    {
    }

    private ConnectRequest(T arg_1, Func<T, Task<bool>> action_1)
    {

    }
    
    private enum ConnectRequestType
    {
        Arg_0,
        Arg_1
    }
}
