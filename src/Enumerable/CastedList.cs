using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Talrenia.Common.Enumerable
{

    /// <summary>
    /// Exposes a list of a derived element type as a list of its base type without copying; writes
    /// cast back and throw InvalidCastException when the item is not a TClassType, while Contains,
    /// IndexOf and Remove do not find such an item.
    /// </summary>
    public class CastedList<TResult, TClassType> : IList<TResult> where TClassType : TResult
    {
        private IList<TClassType> baseList;

        public CastedList(IList<TClassType> collection)
        {
            this.baseList = collection;
        }
        public TResult this[int index] { get => baseList[index]; set => baseList[index] = (TClassType)value; }

        public int Count => baseList.Count;

        public bool IsReadOnly => baseList.IsReadOnly;

        public void Add(TResult item)
        {
            baseList.Add((TClassType)item);
        }

        public void Clear()
        {
            baseList.Clear();
        }

        public bool Contains(TResult item)
        {
            return item is null or TClassType && baseList.Contains((TClassType)item!);
        }

        public void CopyTo(TResult[] array, int arrayIndex)
        {
            // Copies the whole list, so arrayIndex plus Count must fit in the target array.
            var copyArray = baseList.Cast<TResult>().ToArray();
            Array.Copy(copyArray, 0, array, arrayIndex, baseList.Count);
        }

        public IEnumerator<TResult> GetEnumerator()
        {
            return baseList.Cast<TResult>().GetEnumerator();
        }

        public int IndexOf(TResult item)
        {
            return item is null or TClassType ? baseList.IndexOf((TClassType)item!) : -1;
        }

        public void Insert(int index, TResult item)
        {
            baseList.Insert(index, (TClassType)item);
        }

        public bool Remove(TResult item)
        {
            return item is null or TClassType && baseList.Remove((TClassType)item!);
        }

        public void RemoveAt(int index)
        {
            baseList.RemoveAt(index);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator comes straight from the underlying list and yields
            // TClassType items.
            return baseList.GetEnumerator();
        }
    }

}
