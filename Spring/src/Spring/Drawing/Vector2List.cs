/*
 * A List<Vector2D> gains construction from sequences and an Add overload taking raw coordinates.
 * Its bounding box comes from SMath.CalcRectangleD on each read. A binary format writes an Int32
 * count followed by X and Y doubles per point. Copying is covered by a per-element clone and a
 * clamped range copy.
 */
using Spring.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Spring.Drawing
{
    public class Vector2List : List<Vector2D>
    {

        #region 构造函数

        public Vector2List(IEnumerable<Vector2D> vecs)
        {

            // AddRange throws on a null sequence, whereas the params constructor treats a null
            // array as empty.
            this.AddRange(vecs);
        }

        public Vector2List(params Vector2D[] vecs)
        {
            if (vecs == null)
            {
                return;
            }
            this.AddRange(vecs);
        }

        public Vector2List(int capacity) : base(capacity)
        {

        }

        public Vector2List()
        {

        }

        #endregion


        #region Add 方法

        public void Add(double x, double y)
        {
            this.Add(new Vector2D(x, y));
        }

        #endregion



        #region 表达框的定义

        public RectangleD Extent
        {
            get
            {
                // Recomputed from the current points on every read.
                return SMath.CalcRectangleD(this);
            }
        }
        #endregion



        #region 序列化与反序列化


        /// <summary>
        /// 序列化成二进制
        /// </summary>
        /// <param name="stream"></param>
        public void Serialize(Stream stream)
        {
            // Writes an Int32 count, then X and Y doubles for each point in list order;
            // DeSerialize reads the same layout back.
            StreamHelper.Write(stream, Count);
            for (int i = 0; i < Count; i++)
            {
                Vector2D p = this[i];
                StreamHelper.Write(stream, p.X);
                StreamHelper.Write(stream, p.Y);
            }



        }

        /// <summary>
        /// 从二进制反序列化
        /// </summary>
        /// <param name="stream"></param>
        public void DeSerialize(Stream stream)
        {
            // Appends to any points already in the list rather than replacing them.
            int nCount = StreamHelper.ReadInt32(stream);

            for (int i = 0; i < nCount; i++)
            {
                Vector2D p = new Vector2D();
                p.X = StreamHelper.ReadDouble(stream);
                p.Y = StreamHelper.ReadDouble(stream);
                this.Add(p);
            }



        }
        #endregion


        #region 克隆
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public Vector2List Clone()
        {
            Vector2List clone = new Vector2List(this.Count);
            for (int i = 0; i < Count; i++)
            {
                // Each element is copied through its Clone method, into a list whose capacity is
                // preset to Count.
                clone.Add(this[i].Clone());
            }
            return clone;
        }

        public Vector2D[] ToArray(int offset, int count)
        {
            // count is clamped to the elements after offset: with Count 10, offset 7 and count 5,
            // three points are returned.
            int leftCount = Count - offset;
            if (count > leftCount)
                count = leftCount;
            Vector2D[] temp = new Vector2D[count];
            for (int i = 0; i < count; i++)
            {
                temp[i] = this[offset + i];
            }
            return temp;
        }

        #endregion
    }


}
