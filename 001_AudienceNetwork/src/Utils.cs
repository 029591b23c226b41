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
