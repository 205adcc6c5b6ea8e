/*
 * Serializable clipboard payload pairing a data stream with an argument object, both fixed at
 * construction.
 */
using System;
using System.IO;

namespace Vallera.DalmeRio
{
	[Serializable()]
	public class ObjectStorage
	{
		private Stream _stream;
		private object _arg;

		public Stream DataStream
		{
			get{return _stream;}
		}

		public object Arg
		{
			get{return _arg;}
		}

		public ObjectStorage(object arg,Stream stream)
		{
			_arg=arg;
			_stream=stream;
		}
	}
}
