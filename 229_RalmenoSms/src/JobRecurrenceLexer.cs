/*
 * Declares a lexer over an array of input words that keeps a cursor and the current token, which
 * CurrentToken exposes.
 */
namespace Ralmeno.Sms
{
	#region Class

	#region JobRecurrenceLexer class
	public class JobRecurrenceLexer
	{
		#region Fields
		protected int m_iCur;
		protected string[] m_rgwzInput;
		protected JobRecurrenceLexer.Token m_token;
		#endregion

		#region Properties
		public JobRecurrenceLexer.Token CurrentToken
		{
			get
			{
				return this.m_token;
			}
		}

		/// <summary>
		/// A get-only auto property, so it can be set only in a constructor.
		/// </summary>
		public string Value
		{
			get;
		}


		#endregion

		/// <summary>
		/// Explicit values from 0 to 12. TOKEN_NULL is 0, the default value of m_token.
		/// </summary>
		public enum Token
		{
			TOKEN_NULL = 0,
			TOKEN_DAILY = 1,
			TOKEN_WEEKLY = 2,
			TOKEN_MONTHLY = 3,
			TOKEN_AT = 4,
			TOKEN_SUN = 5,
			TOKEN_MON = 6,
			TOKEN_TUE = 7,
			TOKEN_WED = 8,
			TOKEN_THU = 9,
			TOKEN_FRI = 10,
			TOKEN_SAT = 11,
			TOKEN_NUMBER = 12
		}
	}
	#endregion
	#endregion
}
