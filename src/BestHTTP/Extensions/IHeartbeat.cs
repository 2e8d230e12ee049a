/*
 * Lets an object receive update calls that carry a TimeSpan difference.
 */
using System;

namespace BestHTTP.Extensions
{
	public interface IHeartbeat
	{
		void OnHeartbeatUpdate(TimeSpan dif);
	}
}
