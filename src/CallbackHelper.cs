/// <summary>
/// Calls back once Callback has been called count times.
/// </summary>
public class CallbackHelper
{
    protected System.Action _callback;
    protected int _count;

    public static CallbackHelper Get(System.Action callback, int count)
    {
        CallbackHelper helper = new CallbackHelper();
        helper._callback = callback;
        helper._count = count;
        return helper;
    }

    public void Callback()
    {
        _count--;
        if (_count == 0 && _callback != null) {
            _callback();
        }
    }
}
