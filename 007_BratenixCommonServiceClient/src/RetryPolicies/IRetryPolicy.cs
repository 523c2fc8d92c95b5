/*
 * Decides whether to retry a call, based on its response or thrown exception and the number of
 * calls made.
 */
using System;
using System.Net.Http;

namespace Bratenix.Common.ServiceClient.RetryPolicies
{
	public interface IRetryPolicy
	{
		RetryPolicyResult Retry(HttpResponseMessage response, int numberOfCalls);
		RetryPolicyResult Retry(Exception exception, int numberOfCalls);
	}
}
