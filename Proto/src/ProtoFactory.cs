using System;
using System.Collections.Generic;

namespace Proto
{
	/// <summary>
	/// Makes messages by class name and keeps one pool per name, so a disposed message is reused by
	/// the next create_instance of that name. Client and server threads share it, hence the lock.
	/// </summary>
	public class ProtoFactory
	{
		private static ProtoFactory instance;
		private readonly Dictionary<string, Stack<object>> pools = new Dictionary<string, Stack<object>>();

		public static ProtoFactory Instance()
		{
			lock (typeof(ProtoFactory))
			{
				if (instance == null)
					instance = new ProtoFactory();
				return instance;
			}
		}

		public object create_instance(string name)
		{
			lock (pools)
			{
				Stack<object> pool;
				if (pools.TryGetValue(name, out pool) && pool.Count > 0)
					return pool.Pop();
			}
			return Activator.CreateInstance(typeof(ProtoFactory).Assembly.GetType("Proto." + name, true));
		}

		public void recycle_instance(string name, object obj)
		{
			(obj as IObjectInPool).reset();
			lock (pools)
			{
				Stack<object> pool;
				if (!pools.TryGetValue(name, out pool))
					pools[name] = pool = new Stack<object>();
				pool.Push(obj);
			}
		}
	}
}
