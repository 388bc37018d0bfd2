using System;

namespace Helper.Attribut {
	/// <summary>
	/// 추상 속성 클래스.
	/// 사용자 속성 클래스를 작성하기 위틔 추상 클래스. 
	/// </summary>
	public abstract class AbstractCustomAttribute : System.Attribute {

		/// <summary>
		/// 속성에 지정된 값
		/// </summary>
		protected object m_Value;

		/// <summary>
		/// 생성자.
		/// </summary>
		/// <param name="value">속성에 지정될 값</param>
		public AbstractCustomAttribute(object value) {
			// The value is stored as passed, without conversion, and Value returns that same
			// object.
			m_Value = value;
		}
		/// <summary>
		/// 속성에 지정된 값을 읽기 위한 속성
		/// </summary>
		public object Value {
			get {
				return m_Value;
			}
		}
	}
}
