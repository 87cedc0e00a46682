/*
 * Carries the outcome of a data operation as a success flag, an Info string and an optional
 * exception. The data classes put a ResultStr tag or a row count into Info and a caught
 * SqlException into Error, and the loading constructors check Error to decide whether to rethrow.
 */
using System;
using System.Data.SqlTypes;

namespace priraTia
{
	/// <summary>
	/// Summary description for ResultInfo.
	/// </summary>
	public class ResultInfo
	{
		private bool					m_blnSuccess;
		private string					m_strInfo;
		private Exception				m_excError;

		public bool					Success							{ get { return m_blnSuccess;		} set { m_blnSuccess	= value;} }
		public string				Info							{ get { return m_strInfo;			} set { m_strInfo		= value;} }
		public Exception			Error							{ get { return m_excError;			} set { m_excError		= value;} }


		/// <summary>
		/// The shorter constructors chain to the full one, giving Info "" and Error null.
		/// </summary>
		public ResultInfo(bool SuccessData) : this(SuccessData, "", null)
		{
		}

		public ResultInfo(bool SuccessData, string InfoData) : this(SuccessData, InfoData, null)
		{
		}

		public ResultInfo(bool SuccessData, string InfoData, Exception ErrorData)
		{
			m_blnSuccess			= SuccessData;
			m_strInfo				= InfoData;
			m_excError				= ErrorData;
		}
	}

	/// <summary>
	/// The Info texts of ResultInfo.
	/// </summary>
	public static class ResultStr
	{
		/// <summary>
		/// These values equal the literals the data classes write into Info, so comparing Info with
		/// them shows which step ran or failed.
		/// </summary>
		public const string DB_SqlSelect	= "DB.SqlSelect";
		public const string DB_SqlInsert	= "DB.SqlInsert";
		public const string DB_SqlUpdate	= "DB.SqlUpdate";
		public const string DB_SqlDelete	= "DB.SqlDelete";
		public const string Data_Found		= "Data.Found";
		public const string Data_NotFound	= "Data.NotFound";
	}
}
