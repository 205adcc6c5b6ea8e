/*
 * Numbers the eight resize handles clockwise from top-left: neighbouring handles have consecutive
 * values and corners the even ones.
 */
namespace Vallera.DalmeRio.Design
{
	/// <summary>
	/// 8 個縮放方塊的方向編號 (TransformMarkEx 的 direction: 0 到 7)
	/// </summary>
	public class TransformDir
	{
		public const int TopLeft = 0;
		public const int Top = 1;
		public const int TopRight = 2;
		public const int Right = 3;
		public const int BottomRight = 4;
		public const int Bottom = 5;
		public const int BottomLeft = 6;
		public const int Left = 7;
	}
}
