/*
 * Holds an original index, name and destination index. Sorting a collection of these orders it by
 * the original index alone.
 */
using System;

namespace ZenraNo.DataUtility
{
    /// <summary>
    /// Implements non-generic IComparable. Sorting with mixed element types throws, because
    /// CompareTo rejects any object that is not an STROrder.
    /// </summary>
    public class STROrder: IComparable 
    {
        protected int _iOriIndex;
        protected int _iDestIndex;
        protected string _strOriName;
        public STROrder(int iOriIndex, string strOriName, int iDestIndex)
        {
                _iOriIndex= iOriIndex;
                _strOriName= strOriName;
                _iDestIndex= iDestIndex;
        }

        public int iOriIndex
        {
            get
            {
                return _iOriIndex;
            }
            set
            {
                _iOriIndex = value;
            }
        }

        public string strOriName
        {
            get
            {
                return _strOriName;
            }
            set
            {
                _strOriName = value;
            }
        }

        public int iDestIndex
        {
            get
            {
                return _iDestIndex;
            }
            set
            {
                _iDestIndex = value;
            }
        }

        public int CompareTo(object obj)
        {
            if (obj is STROrder)
            {
                STROrder stu = obj as STROrder;
                // Only iOriIndex is compared. For example, items with indexes 3 and 1 sort as 1
                // then 3, and their names and destination indexes are ignored.
                return this.iOriIndex.CompareTo(stu.iOriIndex);
            }
            else throw new NotImplementedException("obj is not a Student!");
        }
    }
}
