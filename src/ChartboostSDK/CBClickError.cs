/*
 * Kinds of click failure: invalid or unrecognized URI, age gate, internal.
 */
namespace ChartboostSDK {
	public enum CBClickError {
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		Internal,
	}
}
