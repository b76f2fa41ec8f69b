/*
 * Holds one user's number, name, password, password prompt and level as plain read-write
 * properties, with every string starting empty and the level starting at 0; no setter checks or
 * changes what it is given.
 */
namespace ZenraNo.DataUtility
{
	#region 用户信息

	/// <summary>
	/// 用户类
	/// </summary>
	public class UserEntity
	{
		#region 变量声明

		private string _strUserNO = string.Empty;
		private string _strUserName = string.Empty;
		private string _strPassword = string.Empty;
		private string _strPwdPrompt = string.Empty;

		/// <summary>
		/// Stays 0 until assigned, because the constructor sets nothing.
		/// </summary>
		private int _iUserLevel = 0;

		#endregion
		
		#region 属性定义
		
		/// <summary>
		/// 用户编号
		/// </summary>
		public string strUserNO
		{
			get { return _strUserNO; }
			set { _strUserNO = value; }
		}

		/// <summary>
		/// 用户名
		/// </summary>
		public string strUserName
		{
			get { return _strUserName; }
			set { _strUserName = value; }
		}

		/// <summary>
		/// 密码
		/// </summary>
		public string strPassword
		{
			get { return _strPassword; }
			set { _strPassword = value; }
		}

		/// <summary>
		/// 密码提示
		/// </summary>
		public string strPwdPrompt
		{
			set { _strPwdPrompt = value; }
			get { return _strPwdPrompt; }
		}

		/// <summary>
		/// 用户等级
		/// </summary>
		public int iUserLevel
		{
			get { return _iUserLevel; }
			set { _iUserLevel = value; }
		}
		#endregion

		/// <summary>
		/// Leaves every field at its initializer.
		/// </summary>
		public UserEntity()
		{ }
	}
    #endregion
}
