/*
 * A triple of integer width, height and depth; unset dimensions default to zero.
 */
using UnityEngine;
namespace Evlelia {
	public class Size
	{
		public int w;
		public int h;
		public int d;

		public Size ()
		{
			w = 0;
			h = 0;
			d = 0;
		}

		public Size (int w, int h)
		{
			this.w = w;
			this.h = h;
		}

		public Size (int w, int h, int d)
		{
			this.w = w;
			this.h = h;
			this.d = d;
		}

		/// <summary>
		/// Copies all three fields; a null argument throws NullReferenceException.
		/// </summary>
		public Size(Size size)
		{
			w = size.w;
			h = size.h;
			d = size.d;
		}
	}
}
