/*
 * Declares LINQ-style grouping, lookup and ordered-sequence interfaces in its own namespace, plus
 * an internal sort direction enum.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Collections;

namespace UniLinq
{
	enum SortDirection
	{
		Ascending,
		Descending
	}
	
	public interface IGrouping<TKey, TElement> : IEnumerable<TElement>, IEnumerable
	{
		TKey Key {get;}
	}
	
	public interface ILookup<TKey, TElement> : IEnumerable<IGrouping<TKey, TElement>>, IEnumerable
	{
		int Count {get;}
		System.Collections.Generic.IEnumerable<TElement> this [TKey key] {get;}
		bool Contains (TKey key);
	}
	
	public interface IOrderedEnumerable<TElement> : IEnumerable<TElement>, IEnumerable
	{
		/// <summary>
		/// Takes another key selector, comparer and direction and returns an ordered sequence, so
		/// sort keys can be chained.
		/// </summary>
		IOrderedEnumerable<TElement> CreateOrderedEnumerable<TKey> (System.Func<TElement, TKey> keySelector, System.Collections.Generic.IComparer<TKey> comparer, bool descending);
	}
}
