/*
 * Declares an interface whose only member returns a Status object.
 */
namespace Com.Google.Android.Gms.Common.Api {
    public interface Result {
        Com.Google.Android.Gms.Common.Api.Status getStatus();
    }
}
