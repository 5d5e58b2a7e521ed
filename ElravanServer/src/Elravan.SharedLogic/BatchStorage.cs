using System.Collections.Generic;

namespace Elravan.SharedLogic
{
	/// <summary>
	/// Commands waiting to be sent. Consume takes them out and keeps them as consumed until
	/// ClearConsumed.
	/// </summary>
	public class BatchStorage
	{
		private readonly List<BatchItem> _stored = new List<BatchItem>();
		private readonly List<BatchItem> _consumed = new List<BatchItem>();

		public int Count
		{
			get { lock (_stored) return _stored.Count; }
		}

		public void Store(BatchItem item)
		{
			lock (_stored)
				_stored.Add(item);
		}

		public List<BatchItem> Consume()
		{
			lock (_stored)
			{
				var items = new List<BatchItem>(_stored);
				_consumed.AddRange(items);
				_stored.Clear();
				return items;
			}
		}

		public void ClearConsumed()
		{
			lock (_stored)
				_consumed.Clear();
		}
	}
}
