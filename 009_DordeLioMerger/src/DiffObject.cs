/*
 * Accumulates a sum of master values and a sum of master-minus-slave differences, along with a
 * sample count. It reports their integer means as MasterEnergy and Offset.
 */
namespace DordeLio.Merger {
	public struct DiffObject {
		private int master;
		private int diff;
		private int cnt;

		public void Clear() {
			this.cnt = 0;
			this.diff = 0;
			this.master = 0;
		}

		public void Add(DiffObject diffObj) {
			this.master = this.master + diffObj.master;
			this.diff = this.diff + diffObj.diff;
			this.cnt = this.cnt + diffObj.cnt;
		}

		public void Add(int master, int slave, int cnt) {
			this.master += master;
			this.diff = (master - slave) + this.diff;
			this.cnt = this.cnt + cnt;
		}
		
		public void Add(int master, int slave) {
			this.master += master;
			this.diff = (master - slave) + this.diff;
			this.cnt++;
		}

		public int Count {
			get {
				return this.cnt;
			}
		}

		/// <summary>
		/// The mean truncates toward zero and is 0 with no samples: Add(100, 90) then Add(50, 47)
		/// give 13 / 2 = 6.
		/// </summary>
		public int Offset {
			get {
				int num = this.cnt;
				if (num == 0) {
					return 0;
				}
				return this.diff / num;
			}
		}

        public int MasterEnergy
        {
			get {
				int num = this.cnt;
				if (num == 0) {
					return 0;
				}
				return this.master/ num;
			}
		}
	}
}
