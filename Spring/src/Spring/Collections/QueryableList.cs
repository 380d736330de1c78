namespace Spring.Collections;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

public class QueryableList<T> : List<T>, IQueryable, IEnumerable
{
	public Type ElementType => typeof(T);

	/// <summary>
	/// Each access wraps the list anew, so queries see its current contents. The wrapped sequence is not
	/// the list itself, so a query over it runs on Enumerable instead of coming back to this IQueryable.
	/// </summary>
	public Expression Expression => this.Select(x => x).AsQueryable().Expression;

	public IQueryProvider Provider => this.AsQueryable().Provider;
}
