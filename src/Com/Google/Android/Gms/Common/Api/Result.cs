/*
 * Declares a result that exposes a Status, and a callback that receives one.
 */
using UnityEngine;
using Google.Developers;

namespace Com.Google.Android.Gms.Common.Api
{
	public interface Result
	{
		Status getStatus();
	}
	
	public interface ResultCallback<R> where R : Result
	{
		void onResult(R arg_Result_1);
	}
}
