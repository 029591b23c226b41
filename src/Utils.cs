// Plain stand-in for the outside crash-reporting service: keeps the exceptions sent to it.
using System;
using System.Collections.Generic;

public static class Utils
{
	public static List<Exception> sentExceptions = new List<Exception>();

	public static void SendExceptionMessage(Exception exception)
	{
		sentExceptions.Add(exception);
	}
}
