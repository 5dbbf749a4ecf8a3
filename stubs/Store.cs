// Stand-in for the app store's billing service: not a store. Every purchase answers unpaid;
// only a test's own call to AnswerPaid makes it answer paid.
using System;

public static class Store
{
	static bool paid;

	public static void AnswerPaid(bool value) { paid = value; }

	public static bool Purchase(string product)
	{
		Console.WriteLine("Store: " + product + (paid ? " paid" : " unpaid"));
		return paid;
	}
}
