/*
 * Pairs a buff with its remaining days and raises DurationChanged only on a real change; the empty
 * default handler spares a null check.
 */
using System;

namespace StreamGame.Buffs
{
	public class BuffInstance : IBuffInstance
	{
		private int _duration;

		public event Action DurationChanged = () => { };

		public BuffInstance(int duration, Buff buff)
		{
			_duration = duration;
			Buff = buff;
		}

		public Buff Buff { get; private set; }

		public int Duration
		{
			get { return _duration; }
			set
			{
				if (_duration == value)
				{
					return;
				}

				_duration = value;
				DurationChanged();
			}
		}
	}
}
