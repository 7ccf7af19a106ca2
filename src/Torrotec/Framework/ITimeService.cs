/*
 * Supplies the current date and time, in UTC unless local is asked for.
 */
using System;
using System.Security.Permissions;
namespace Torrotec.Framework
{
	public interface ITimeService
	{
		DateTime GetDateTime(TimeFormat format = TimeFormat.UTC);
	}
}
