/*
 * Wraps one typed value as event data, set by the constructor and writable afterwards.
 */
using System;

namespace System
{
    /// <summary>
    /// 以事件参数的形式传入的强类型值
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ValueEventArgs<T> : EventArgs
    {
        public T Value { get; set; }
        public ValueEventArgs(T value) { Value = value; }
    }
}
