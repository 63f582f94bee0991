// Stands in for the analyzer host's protocol SDK: collects the transactions (a request and its
// completion, matched by number) that a decoder reports while it decodes packets.
using System.Collections;

namespace Agilent.BRARENIA.ALDEREL
{
	public class TransactionBuilder
	{
		public class Transaction
		{
			public long Nr = -1;
			public long Start;
			public long Stop;
			public string Text = "";
		}

		private Transaction current;
		private Hashtable pending = new Hashtable();
		/// <summary>
		/// The transactions that were stopped, in order.
		/// </summary>
		public ArrayList Completed = new ArrayList();

		public void StartTransaction(long timestamp)
		{
			this.current = new Transaction();
			this.current.Start = timestamp;
		}

		/// <summary>
		/// Numbers the transaction just started, or picks the pending one of that number.
		/// </summary>
		public void SetNr(long nr)
		{
			if ((this.current != null) && (this.current.Nr == -1))
			{
				this.current.Nr = nr;
				this.pending[nr] = this.current;
			}
			else
				this.current = (Transaction)this.pending[nr];
		}

		public void AddText(string text)
		{
			if (this.current != null)
				this.current.Text += (this.current.Text.Length > 0 ? ", " : "") + text;
		}

		public void StopTransaction(long timestamp)
		{
			if (this.current == null)
				return;
			this.current.Stop = timestamp;
			this.pending.Remove(this.current.Nr);
			this.Completed.Add(this.current);
			this.current = null;
		}

		public void CancelTransaction()
		{
			if (this.current != null)
				this.pending.Remove(this.current.Nr);
			this.current = null;
		}
	}
}
