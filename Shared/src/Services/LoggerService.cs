/*
 * Sends a log message to App Center Analytics as a custom event, but only when it starts with
 * ERROR, or with DEBUG while AppSettings.ConsentServiceDebugMode is on.
 */
using Microsoft.AppCenter.Analytics;
using Shared.Models;
using Shared.Services;
using System;
using System.Collections.Generic;

namespace Shared.Services
{
	public static class LoggerService
	{
		public static void LogMessage(string eventName, string message, Exception exception = null)
		{
			if (
				message.StartsWith("ERROR")
				||
				(message.StartsWith("DEBUG") && AppSettings.ConsentServiceDebugMode)
				)
			{
				if (exception != null)
				{
					message += "::::" + exception.ToString();
				}



				var properties = new Dictionary<string, string> {
				{ "MessageAndExceptionIfAvailable", message  },

			};
				Analytics.TrackEvent(eventName, properties);
			}
		}
	}
}
