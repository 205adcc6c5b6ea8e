/*
 * Holds the analog and digital alarm definitions together as one serializable object.
 */
using System;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// 用來儲存警報的設定資料
	/// </summary>
	[Serializable]
	public class AlarmStorage
	{
		private AnalogyAlarmDefine[]		_analogys;
		private DigitalAlarmDefine[]		_digitals;

		public AnalogyAlarmDefine[] Analogy
		{
			get {return this._analogys;}
		}
		public DigitalAlarmDefine[] Digital
		{
			get {return this._digitals;}
		}
		/// <summary>
		/// The arrays are stored as passed, so changes made by the caller later show up here too.
		/// </summary>
		public AlarmStorage(AnalogyAlarmDefine[] analogys, DigitalAlarmDefine[] digitals)
		{
			this._analogys = analogys;
			this._digitals = digitals;
		}
	}
}
