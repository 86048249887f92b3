/*
 * Sends requests with JSON bodies through one HttpClient and reads JSON results. Three kinds of
 * failure become ServiceApiException: a non-success status, coded from the response's problem
 * details or its status; a transport error, coded internal_server_error; and an unreadable success
 * body, coded json_decode_error. GET calls go through the general method with object as the body
 * type and no body.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using GarriLor.Client.Exceptions;

namespace GarriLor.Client.Internal;

internal sealed class ApiRequestExecutor
{
    private HttpClient _httpClient;

    private const string JsonDecodeErrorCode = "json_decode_error";

    public ApiRequestExecutor(HttpClient httpClient, ErrorPresenter errorPresenter, ILogger? logger = null)
    {
        _httpClient = httpClient;
    }

    public Task<TResult?> ExecuteGetApiRequest<TResult>(
        string uri,
        CancellationToken cancellationToken
    )
    {
        // With object as TData and null data, no request body is sent.
        return ExecuteApiRequest<object, TResult>(uri, HttpMethod.Get, null, cancellationToken);
    }

    public async Task<TResult?> ExecuteApiRequest<TData, TResult>(
        string uri,
        HttpMethod method,
        TData? data,
        CancellationToken cancellationToken
    )
    {
        // Disposing the request also disposes the JSON content attached to it.
        using var request = new HttpRequestMessage(method, uri);
        request.Content = data is not null ? JsonContent.Create(data) : null;

        try
        {
            using var response = await _httpClient.SendAsync(request, cancellationToken);
            if (!response.IsSuccessStatusCode)
            {
                // A non-success response is expected to carry a ProblemDetails body whose Type and
                // Detail become the error code and message. Without one, such as a gateway's error
                // page, the status code and reason stand in for them.
                ProblemDetails? problemDetails = null;
                try
                {
                    problemDetails = await response.Content.ReadFromJsonAsync<ProblemDetails>(
                        cancellationToken
                    );
                }
                catch (JsonException)
                {
                }

                // A 404 whose body has no type or detail, or is not JSON, gives code "404" and the
                // reason phrase, such as "Not Found", as the message.
                throw new ServiceApiException(
                    problemDetails?.Type ?? ((int)response.StatusCode).ToString(),
                    problemDetails?.Detail ?? response.ReasonPhrase,
                    null);
            }

            // When TResult is object, the body is never read and null is returned. Callers that
            // need no result ask for object.
            return typeof(TResult) != typeof(object)
                ? await response.Content.ReadFromJsonAsync<TResult>(cancellationToken)
                : default;
        }
        catch (HttpRequestException e)
        {
            // The HttpRequestException is kept as the inner exception, so the cause stays visible
            // behind the generic code.
            throw new ServiceApiException("internal_server_error", "Internal server error", e);
        }
        catch (JsonException e)
        {
            // Only a success body can reach this point, because a JsonException while reading
            // problem details is caught above.
            throw new ServiceApiException(JsonDecodeErrorCode, null, e);
        }
    }
}
