using System;

namespace Helper.Attribut {
	/// <summary>
	/// 기본 값을 나타내는 속성.
	/// </summary>
	public class DefaultValueEx : AbstractCustomAttribute {

		/// <summary>
		/// 생성자.
		/// </summary>
		/// <param name="value">속성에 설정될 값</param>
		public DefaultValueEx(String value) :
				base(value) {
		}
		/// <summary>
		/// 생성자.
		/// </summary>
		/// <param name="value">속성에 설정될 값</param>
		public DefaultValueEx(int value) :
				base(value) {
		}
		/// <summary>
		/// 생성자.
		/// </summary>
		/// <param name="value">속성에 설정될 값</param>
		public DefaultValueEx(bool value) :
				base(value) {
		}
	}
}
