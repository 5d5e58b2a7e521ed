/*
 * Builds a batch POST request. The constructor turns the items into one JSON array string up
 * front. GenerateRequestFields then adds that string, the session id and the unsent flag, placed
 * after the base fields that HttpRequest puts first. Any field whose value is empty or false is
 * left out.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Elravan.Network;

namespace Elravan.Server
{
	public class BatchRequest : HttpRequest
	{
		protected readonly string _sessionId;
		protected readonly string _batch;
		protected readonly bool _unsent;

		public BatchRequest(string sessionId, IEnumerable<Elravan.SharedLogic.BatchItem> batch, bool includeDescription, bool unsent) : base(UrlType.Batch, ProcessingAction.Batch.ToString())
		{
			_sessionId = sessionId;
			// The items are serialized here, once, so the request carries a fixed string rather
			// than the enumeration.
			_batch = SerializeBatch(batch, includeDescription);
			_unsent = unsent;
		}

		/// <summary>
		/// Joins each item's ToJson output with commas inside brackets. For example, two items give
		/// "[a,b]". An empty sequence gives "[]", which is not an empty string, so the batch field
		/// is still sent.
		/// </summary>
		private string SerializeBatch(IEnumerable<Elravan.SharedLogic.BatchItem> batch, bool includeDescription)
		{
			StringBuilder sb = new StringBuilder();
			bool commaFlag = true;
			sb.Append('[');
			foreach (Elravan.SharedLogic.BatchItem item in batch)
			{
				if (commaFlag)
				{
					commaFlag = false;
				}
				else
				{
					sb.Append(",");
				}

				sb.Append(item.ToJson(includeDescription));
			}
			sb.Append(']');
			return sb.ToString();
		}

		protected override List<IHttpField> GenerateRequestFields()
		{
			var fields = new List<IHttpField>();

			if (!string.IsNullOrEmpty(_batch))
			{
				fields.Add(new HttpVariable("batch", _batch));
			}

			if (!string.IsNullOrEmpty(_sessionId))
			{
				fields.Add(new HttpVariable("sessionId", _sessionId));
			}

			// Only true is sent, written by bool.ToString() as "True"; false leaves the field out.
			if (_unsent)
			{
				fields.Add(new HttpVariable("unsent", _unsent.ToString()));
			}

			return fields;
		}
	}
}
