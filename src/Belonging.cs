/*
 * Holds one owned item's type, count and moved flag, stored in CryptInt and CryptBool fields and
 * accessed only through their value properties.
 */
using UnityEngine;

namespace Evlelia {
	public class Belonging {
		CryptInt f_itemType = new CryptInt(0);
		CryptInt f_count = new CryptInt(0);
		CryptBool f_moved = new CryptBool(false);

		public Belonging(){
			itemType = 0;
			count = 0;
			moved = false;
		}
		/// <summary>
		/// The moved flag always starts false.
		/// </summary>
		public Belonging(int itemType,int count){
			this.itemType = itemType;
			this.count = count;
			moved = false;
		}

		public int itemType{
			get{
				return f_itemType.value;
			}
			set{
				f_itemType.value = value;
			}
		}

		public int count{
			get{
				return f_count.value;
			}
			set{
				f_count.value = value;
			}
		}

		public bool moved{
			get{
				return f_moved.value;
			}
			set{
				f_moved.value = value;
			}
		}
	}
}
