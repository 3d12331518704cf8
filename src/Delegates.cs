namespace MPlayer
{
    /// <summary>
    /// Handler taking two arguments without a result.
    /// </summary>
    public delegate void Action<T, T1>(T obj, T1 obj1);

    /// <summary>
    /// Handler taking two arguments and returning a result.
    /// </summary>
    public delegate T2 Action<T, T1, T2>(T obj, T1 obj1);

    /// <summary>
    /// Handler without arguments and without a result.
    /// </summary>
    public delegate void Func();
}
