#region NameSpaces
using System;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Globalization;


#endregion

namespace ReportProxy
{
	/// ******************************************************************************
	/// ReportProxyException class
	/// This class handle all the exceptions of the ReportProxy,this class
	/// extends the Exception class
	/// ******************************************************************************
	public class ReportProxyException:Exception
	{
		#region  constructor
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="_Engine"></param>
		/// <param name="_ErrorCode"></param>
		public ReportProxyException(ReportEngine _Engine,string _ErrorCode)
		{
			engine = _Engine;
			errorCode = _ErrorCode;
			// Messages come from the "ReportProxy.Errors" resources embedded in this assembly,
			// looked up by ErrorCode.
			resourceManager = new ResourceManager("ReportProxy.Errors",Assembly.GetExecutingAssembly());
			// Building the exception changes the UI culture of the current thread to the engine's
			// language, so later resource lookups on this thread use it too; an unknown culture
			// name makes the constructor throw.
			Thread.CurrentThread.CurrentUICulture = 
				CultureInfo.CreateSpecificCulture(engine.SelectedUILanguage);
		}
		#endregion
		#region properties
		/// <summary>
		/// Title
		/// </summary>
		public string Title 
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}
		/// <summary>
		/// ErrorCode
		/// </summary>
		public string ErrorCode 
		{
			get
			{
				return errorCode;
			}
			set
			{
				errorCode = value;
			}
		}
		/// <summary>
		/// Engine
		/// </summary>
		public ReportEngine Engine
		{
			get
			{
				return engine;
			}

			set
			{
				engine = value;
			}
		}
		
		/// <summary>
		/// ResourceManager
		/// </summary>
		public ResourceManager ResourceManager 
		{
			set
			{
				resourceManager = value;
			}
			get
			{
				return resourceManager;
			}
		}
		#endregion
		#region declarations
		private ReportEngine engine;
		private string title;
		private ResourceManager resourceManager;
		private	string errorCode;
		#endregion
	}
}
