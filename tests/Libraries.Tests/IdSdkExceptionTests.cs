/*
 * Checks that a callback registration failure keeps its status code and message, and that
 * GetObjectData writes the code under the "StatusCode" key as a nullable idsdk_status_code, read
 * back here through a fresh SerializationInfo.
 */
using System.Runtime.Serialization;
using Autodesk.IDSDK;
using Xunit;

public class IdSdkExceptionTests
{
    private static object WrittenStatusCode(IdSdkException exception)
    {
        var info = new SerializationInfo(exception.GetType(), new FormatterConverter());
        exception.GetObjectData(info, new StreamingContext());
        return info.GetValue("StatusCode", typeof(idsdk_status_code?));
    }

    [Fact]
    public void FailureCarriesItsStatusCodeAndWritesItUnderStatusCode()
    {
        var exception = new CallbackRegistrationException(idsdk_status_code.IDSDK_SUCCESS, "register failed");

        Assert.Equal(idsdk_status_code.IDSDK_SUCCESS, exception.StatusCode);
        Assert.Equal("register failed", exception.Message);
        Assert.Equal(idsdk_status_code.IDSDK_SUCCESS, WrittenStatusCode(exception));
    }
}
