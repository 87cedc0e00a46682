/*
 * Holds the latest year-end transfer result in a shared static field, which starts as an empty
 * success.
 */
using priraTia;
using System;

namespace fennofenSubeYilSonu
{
	public class DevirIslem
	{
		public static ResultInfo Sonuc;

		public DevirIslem()
		{
		}

		static DevirIslem()
		{
			Sonuc = new ResultInfo(true, "", null);
		}
	}
}
