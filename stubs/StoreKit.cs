// Stand-in for the app store's billing (StoreKit): no store can be reached here, so every purchase
// answers unpaid. Only a test's own call may set AnswersPaid.
using System;

public static class StoreKit
{
	public static bool AnswersPaid;

	public static bool Purchase(string productIdentifier)
	{
		Console.WriteLine("store: purchase " + productIdentifier + (AnswersPaid ? ": paid" : ": not paid"));
		return AnswersPaid;
	}
}
