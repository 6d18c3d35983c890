/*
 * Interface for API results, each reporting its outcome as a Status.
 */
namespace Com.Google.Android.Gms.Common.Api
{
  public interface Result
  {
    Status getStatus();
  }
}
