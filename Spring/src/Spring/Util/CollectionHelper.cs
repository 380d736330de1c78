/*
 * Extension and static helpers that copy, slice, merge and convert arrays, lists, queues and
 * dictionaries. Lock* variants wrap a single call in a lock on the collection itself. The slicing
 * methods share one convention: offset is a start index, and a count of -1 means everything from
 * offset to the end. A lock here only excludes other code that locks the same collection instance,
 * so unlocked access elsewhere is not held back. Copies are shallow: reference-type elements are
 * shared with the source.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;

namespace Spring.Util
{
    public static class CollectionHelper
    {
        public static Dictionary<TK, TV> Clone<TK, TV>(this Dictionary<TK, TV> dic)
        {
            // A null source gives null rather than an empty dictionary.
            if (dic == null)
            {
                return null;
            }
            // The new dictionary uses the default key comparer, so a custom comparer on the source
            // is not carried over.
            var ret = new Dictionary<TK, TV>();
            foreach (var kv in dic)
            {
                ret.Add(kv.Key, kv.Value);
            }
            return ret;
        }

        public static byte[] Clone(this byte[] buffer, int offset = 0, int len = -1)
        {
            // A len of -1 copies from offset to the end, e.g. a buffer of length 10 with offset 4
            // gives 6 bytes.
            if (len == -1)
            {
                len = buffer.Length - offset;
            }

            byte[] exceBuffer = new byte[len];
            Array.Copy(buffer, offset, exceBuffer, 0, len);

            return exceBuffer;
        }

        public static bool TryGetValue<T1, T2>(this Dictionary<T1, T2> dic, T1 key, out T2 value)
        {
            if (dic.ContainsKey(key))
            {
                value = dic[key];
                return true;
            }
            else
            {
                value = default(T2);
                return false;
            }
        }

        public static bool TryGetValue<T, T1, T2>(this Dictionary<T1, T2> dic, T1 key, out T ret)
        {
            // The value is boxed to object and cast to T, so T must match the stored value's
            // runtime type or one it casts to; otherwise an InvalidCastException is thrown.
            if (dic.ContainsKey(key))
            {
                object value = dic[key];
                ret = (T)value;
                return true;
            }
            else
            {
                ret = default(T);
                return false;
            }
        }

        public static object FirstOrDefault(this IEnumerable enumable)
        {
            // Returns the first element at once, or null when the sequence is empty.
            foreach (object obj in enumable)
            {
                return obj;
            }
            return null;
        }

        public static List<T> Clone<T>(this List<T> array, int offset = 0, int count = -1)
        {
            // A count of -1 takes the rest of the list from offset.
            if (count == -1)
            {
                count = array.Count - offset;
            }

            var exceBuffer = new List<T>(count);
            for (int i = 0; i < count; ++i)
            {
                exceBuffer.Add(array[i + offset]);
            }
            return exceBuffer;
        }

        public static T[] Clone<T>(this T[] buffer, int offset, int count)
        {
            // Unlike the other Clone overloads, unusable input (null or empty buffer, offset past
            // the end, count of zero or less) gives null, not an empty array.
            if (buffer == null || buffer.Length == 0)
                return null;

            if (offset >= buffer.Length || count <= 0)
                return null;

            if (offset < 0) offset = 0;

            T[] ret = null;
            // A count that runs past the end is cut to what remains, e.g. length 5, offset 3,
            // count 10 gives a 2-element array.
            if (offset + count > buffer.Length)
            {
                ret = new T[buffer.Length - offset];
                Array.Copy(buffer, offset, ret, 0, buffer.Length - offset);
            }
            else
            {
                ret = new T[count];
                Array.Copy(buffer, offset, ret, 0, count);
            }

            return ret;
        }

        // 将数组插入队列
        public static void Enqueue<T>(this Queue<T> queue, IEnumerable<T> array)
        {
            foreach (T b in array)
            {
                queue.Enqueue(b);
            }
        }

        // 从队列中取出指定数量元素
        public static T[] Dequeue<T>(this Queue<T> queue, int count)
        {
            // A null or empty queue gives an empty array, never null.
            if (queue == null || queue.Count == 0)
                return new T[0];

            var list = new List<T>(count);
            // Stops at whichever comes first, count items taken or the queue emptied, so fewer
            // than count may come back.
            while (queue.Count > 0 && count > 0)
            {
                list.Add(queue.Dequeue());

                count--;
            }

            return list.ToArray();
        }

        public static List<T> ToList<T>(this IEnumerable<T> array, int offset = 0, int count = -1)
        {
            var lst = new List<T>();
            int i = 0;

            int dstOffset;
            // dstOffset is the exclusive end index. With offset 2 and count 3 it is 5, so elements
            // 2, 3 and 4 are kept, and the loop stops once i reaches 5 without reading further.
            if (count == -1)
                dstOffset = int.MaxValue;
            else
                dstOffset = offset + count;

            foreach (var t in array)
            {
                if (i >= offset && i < dstOffset)
                {
                    lst.Add(t);
                }
                i++;
                if (i >= dstOffset)
                    break;
            }
            return lst;
        }

        public static List<T> LockToList<T>(this IEnumerable<T> array, int offset = 0, int count = -1)
        {
            // The lock only helps if writers lock the same instance, as the LockAdd and LockInsert
            // helpers do for lists.
            lock (array)
            {
                return array.ToList(offset, count);
            }
        }

        public static T[] ToArray<T>(this IEnumerable array, int offset = 0, int count = -1)
        {
            List<T> lst = new List<T>();
            int i = 0;

            int dstOffset;
            if (count == -1)
                dstOffset = int.MaxValue;
            else
                dstOffset = offset + count;

            foreach (var t in array)
            {
                if (i >= offset && i < dstOffset)
                {
                    // Each element is cast to T, so an element of another type throws
                    // InvalidCastException.
                    lst.Add((T)t);
                }
                i++;
                if (i >= dstOffset)
                    break;
            }

            // Clearing the list afterwards does not affect the array already returned.
            T[] ret = lst.ToArray();
            lst.Clear();
            return ret;
        }

        public static T[] ToArray<T>(this IEnumerable<T> array, int offset = 0, int count = -1)
        {
            // The cast routes the call to the non-generic IEnumerable overload above, which does
            // the slicing.
            return ((IEnumerable)array).ToArray<T>(offset, count);
        }

        public static T[] ToArray<T>(this IList<T> array, int offset = 0, int count = -1)
        {
            if (array == null || array.Count == 0)
                return new T[0];

            // A count reaching past the end is cut to what remains. If offset is beyond Count,
            // count turns negative and the check below returns an empty array.
            if (count == -1 || count + offset > array.Count)
            {
                count = array.Count - offset;
            }

            if (count <= 0)
                return new T[0];

            T[] ret = new T[count];
            for (int i = 0; i < count; ++i)
            {
                ret[i] = array[offset + i];
            }
            return ret;
        }

        public static T[] ToArray<T>(this IList<T> array, bool clear)
        {
            if (array == null || array.Count == 0)
                return new T[0];

            int count = array.Count;
            T[] ret = new T[count];
            for (int i = 0; i < count; ++i)
            {
                ret[i] = array[i];
            }

            // Copies first and clears after, so the caller receives the contents while the list is
            // emptied.
            if (clear) array.Clear();
            return ret;
        }

        public static T[] ToArray<T>(this IList array, int offset = 0, int count = -1)
        {
            if (array == null || array.Count == 0)
                return new T[0];

            // Same trimming as the IList<T> overload, with each element cast to T below.
            if (count == -1 || count + offset > array.Count)
            {
                count = array.Count - offset;
            }

            if (count <= 0)
                return new T[0];

            T[] ret = new T[count];
            for (int i = 0; i < count; ++i)
            {
                ret[i] = (T)array[offset + i];
            }
            return ret;
        }

        public static T[] ToArray<T>(this IList array, bool clear)
        {
            if (array == null || array.Count == 0)
                return new T[0];

            int count = array.Count;
            T[] ret = new T[count];
            for (int i = 0; i < count; ++i)
            {
                ret[i] = (T)array[i];
            }

            // Clears only after every element has been copied and cast, so a failed cast leaves
            // the list untouched.
            if (clear) array.Clear();
            return ret;
        }

        public static T[] LockToArray<T>(this IList<T> array, int offset, int count = -1)
        {
            // The copy runs while holding the list's own monitor, giving a consistent snapshot
            // against other code that locks it.
            lock (array)
            {
                return array.ToArray(offset, count);
            }
        }

        public static T[] LockToArray<T>(this IList<T> array, bool clear)
        {
            // With clear true, the snapshot and the clear happen under one lock, so no item added
            // by a locking writer is lost between them.
            lock (array)
            {
                return array.ToArray(clear);
            }
        }

        public static T[] LockToArray<T>(this IList array, bool clear)
        {
            lock (array)
            {
                return array.ToArray<T>(clear);
            }
        }

        public static T[] LockToArray<T>(this IEnumerable<T> array, int offset = 0, int count = -1)
        {
            lock (array)
            {
                return array.ToArray(offset, count);
            }
        }

        public static K[] ToKeyArray<K, V>(this Dictionary<K, V> array, int offset = 0, int count = -1)
        {
            List<K> lst = new List<K>();
            int i = 0;

            int dstOffset;
            if (count == -1)
                dstOffset = int.MaxValue;
            else
                dstOffset = offset + count;

            // Keys come in the dictionary's enumeration order, so the offset and count slice
            // positions in that order, not key values.
            foreach (var t in array.Keys)
            {
                if (i >= offset && i < dstOffset)
                {
                    lst.Add(t);
                }
                i++;
                if (i >= dstOffset)
                    break;
            }
            K[] ret = lst.ToArray();
            lst.Clear();
            return ret;
        }

        public static V[] ToValueArray<K, V>(this Dictionary<K, V> array, int offset = 0, int count = -1)
        {
            List<V> lst = new List<V>();
            int i = 0;

            int dstOffset;
            if (count == -1)
                dstOffset = int.MaxValue;
            else
                dstOffset = offset + count;

            // Values are sliced the same way as keys, so calls with equal offset and count on an
            // unchanged dictionary line up with the ToKeyArray result.
            foreach (var t in array.Values)
            {
                if (i >= offset && i < dstOffset)
                {
                    lst.Add(t);
                }

                i++;
                if (i >= dstOffset)
                    break;
            }
            V[] ret = lst.ToArray();
            lst.Clear();
            return ret;
        }

        public static K[] LockToKeyArray<K, V>(this Dictionary<K, V> array, int offset = 0, int count = -1)
        {
            lock (array)
            {
                return array.ToKeyArray(offset, count);
            }
        }

        public static V[] LockToValueArray<K, V>(this Dictionary<K, V> array, int offset = 0, int count = -1)
        {
            lock (array)
            {
                return array.ToValueArray(offset, count);
            }
        }

        public static T[] ToArray<T>(this Array array, int offset = 0, int count = -1)
        {
            // A null array gives null here, while an empty one gives an empty array.
            if (array == null)
                return null;

            if (array == null || array.Length == 0)
                return new T[0];

            // Elements are read through Array.GetValue, so a multi-dimensional array is walked in
            // its flat row-major order.
            if (count == -1 || count + offset > array.Length)
            {
                count = array.Length - offset;
            }

            T[] ret = new T[count];
            for (int i = 0; i < count; ++i)
            {
                ret[i] = (T)array.GetValue(offset + i);
            }
            return ret;
        }

        public static T[] LockToArray<T>(this Array array, int offset, int count = -1)
        {
            lock (array)
            {
                return array.ToArray<T>(offset, count);
            }
        }

        /// <summary>
        /// With create false a missing key gives default(TValue) and nothing is added. Otherwise a
        /// new TValue is stored and returned. Reads and the add all run under the lock, so a
        /// concurrent creator's entry is returned rather than added twice.
        /// </summary>
        public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dic, TKey key, bool create = true) where TValue : new()
        {
            lock (dic)
            {
                // Checking and adding under the same lock keeps two callers from both creating a
                // value for one key.
                if (dic.ContainsKey(key)) return dic[key];
                if (!create) return default(TValue);
                TValue ret = new TValue();
                dic.Add(key, ret);
                return ret;
            }
        }

        public static TValue GetValueAt<TKey, TValue>(this Dictionary<TKey, TValue> dic, int index)
        {
            lock (dic)
            {
                int i = 0;
                foreach (KeyValuePair<TKey, TValue> kv in dic)
                {
                    // The index counts positions in enumeration order. A negative or too-large
                    // index matches nothing and falls through to default(TValue).
                    if (i++ == index) return kv.Value;
                }

                return default(TValue);
            }
        }

        public static TKey GetKeyAt<TKey, TValue>(this Dictionary<TKey, TValue> dic, int index)
        {
            lock (dic)
            {
                int i = 0;
                foreach (KeyValuePair<TKey, TValue> kv in dic)
                {
                    if (i++ == index) return kv.Key;
                }

                return default(TKey);
            }
        }


        public static void SetValue<TKey, TValue>(this Dictionary<TKey, TValue> dic, TKey key, TValue value)
        {
            lock (dic)
            {
                // The indexer overwrites an existing key instead of throwing as Add would.
                dic[key] = value;
            }
        }

        public static TValue RemoveValue<TKey, TValue>(this Dictionary<TKey, TValue> dic, TKey key) where TValue : new()
        {
            lock (dic)
            {
                // A missing key gives default(TValue) and leaves the dictionary unchanged.
                if (!dic.ContainsKey(key)) return default(TValue);
                TValue ret = dic[key];
                dic.Remove(key);
                return ret;
            }
        }
        public static long[] GetTick(this DateTime[] times)
        {
            // Produces one tick count per DateTime, in the same order.
            long[] ticks = new long[times.Length];
            for (int i = 0; i < ticks.Length; i++)
            {
                ticks[i] = times[i].Ticks;
            }
            return ticks;
        }
        public static void LockAdd<T>(this List<T> list, T value)
        {
            lock (list)
            {
                list.Add(value);
            }
        }

        public static void LockAdd<T>(this List<T> list, IEnumerable<T> values)
        {
            lock (list)
            {
                list.AddRange(values);
            }
        }

        public static void LockInsert<T>(this List<T> list, int index, T value)
        {
            lock (list)
            {
                list.Insert(index, value);
            }
        }

        public static void LockInsert<T>(this List<T> list, int index, IEnumerable<T> values)
        {
            lock (list)
            {
                list.InsertRange(index, values);
            }
        }

        public static void LockRemove<T>(this List<T> list, T value)
        {
            lock (list)
            {
                list.Remove(value);
            }
        }

        public static void LockRemoveAt<T>(this List<T> list, int index, int count)
        {
            lock (list)
            {
                // RemoveRange throws when index and count do not describe a range inside the list.
                list.RemoveRange(index, count);
            }
        }

        public static void LockRemoveAt<T>(this List<T> list, int index)
        {
            lock (list)
            {
                // The nested call locks the same list again. Monitor locks are re-entrant, so the
                // thread already holding it does not block.
                list.LockRemoveAt(index, 1);
            }
        }

        public static long[] GetTick(this IEnumerable<DateTime> times)
        {
            List<long> lst = new List<long>();
            foreach (DateTime dt in times)
            {
                lst.Add(dt.Ticks);
            }
            return lst.ToArray();
        }

        public static T[] Mearge<T>(this T[] target, IEnumerable<T[]> datas)
        {
            var lst = new List<T>();
            // A null target counts as empty, and null arrays among datas are skipped, so the
            // result is never null.
            if (target != null)
                lst.AddRange(target);

            foreach (var array in datas)
            {
                if (array == null) continue;
                lst.AddRange(array);
            }

            return lst.ToArray();
        }

        public static T[] Mearge<T>(this T[] target, params T[][] datas)
        {
            var lst = new List<T>();
            if (target != null)
                lst.AddRange(target);

            foreach (var array in datas)
            {
                if (array == null) continue;
                lst.AddRange(array);
            }

            return lst.ToArray();
        }

        public static T[] Mearge<T>(this T[] target, params T[] datas)
        {
            var lst = new List<T>();
            if (target != null)
                lst.AddRange(target);

            // This overload appends the given items one by one, rather than whole arrays.
            foreach (var t in datas) lst.Add(t);

            return lst.ToArray();
        }

        public static T[] Remove<T>(this T[] target, params T[] datas)
        {
            // The items to drop are gathered as dictionary keys, so each target element is looked
            // up instead of compared against every item.
            var dic = new Dictionary<T, bool>();
            foreach (var t in datas) dic[t] = true;

            var lst = new List<T>();
            foreach (var t in target)
            {
                // Null elements of target are always kept, since a null cannot be looked up as a
                // key.
                if (t == null || !dic.ContainsKey(t))
                {
                    lst.Add(t);
                }
            }

            return lst.ToArray();
        }

        public static T[] Remove<T>(this T[] target, T data)
        {
            var lst = new List<T>();
            foreach (var t in target)
            {
                // Null elements of target are dropped only when data is also null. Otherwise
                // elements are compared with Equals.
                if (t == null)
                {
                    if (data != null)
                        lst.Add(t);
                    continue;
                }
                else
                {
                    if (data == null)
                    {
                        lst.Add(t);
                        continue;
                    }
                    else
                    {
                        if (!t.Equals(data))
                            lst.Add(t);
                    }
                }

            }

            return lst.ToArray();
        }

        public static T[] Reverse<T>(this T[] array)
        {
            if (array == null) return null;

            // Returns a new reversed array and leaves the input as it is. A null input gives null.
            T[] ret = new T[array.Length];
            int i = 0;
            for (int idx = array.Length - 1; idx >= 0; idx--)
            {
                ret[i++] = array[idx];
            }

            return ret;
        }

        public static T GetElement<T>(this IList<T> list, ref int idx)
        {
            if (list.Count == 0)
                return default(T);

            // Interlocked.Increment advances the shared cursor atomically, so concurrent callers
            // step through the list in turn. For example, idx 4 with 3 items becomes 5 and returns
            // list[2].
            int mod = Interlocked.Increment(ref idx);
            // Casting to uint keeps the index non-negative after the counter wraps past
            // int.MaxValue.
            mod = (int)((uint)mod % list.Count);
            return list[mod];
        }

        public static T GetElement<T>(this IList<T> list)
        {
            if (list.Count == 0)
                return default(T);
            // The final modulo keeps the index inside the list.
            int seed = Helper.Next(0, 0, list.Count);

            return list[seed % list.Count];
        }

        public static List<T[]> ToListArray<T>(T[] buffer, int baseNum)
        {
            // A null or empty buffer gives null, and a baseNum of zero or less gives the whole
            // buffer as a single chunk.
            if (buffer == null || buffer.Length == 0)
                return null;

            //小于等于零不分段
            if (baseNum <= 0)
                return new List<T[]>() { buffer };

            var count = buffer.Length;
            // The chunk count rounds up. For length 10 and baseNum 4 it is 3, giving chunks at
            // offsets 0, 4 and 8 of lengths 4, 4 and 2.
            var mod = count / baseNum;
            if (count % baseNum != 0)
                mod = mod + 1;
            var ret = new List<T[]>();
            for (var i = 1; i <= mod; i++)
            {

                if (i == mod && count % baseNum != 0)
                {
                    // Only the last chunk can be short, taking the count % baseNum leftover
                    // elements.
                    ret.Add(((IList<T>)buffer).ToArray<T>((i - 1) * baseNum, count % baseNum));
                }
                else
                {
                    ret.Add(((IList<T>)buffer).ToArray<T>((i - 1) * baseNum, baseNum));
                }

            }
            return ret;
        }
    }

}
