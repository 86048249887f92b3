/*
 * Counts the operations in flight, so IsRunning stays true until the last of several overlapping
 * operations ends, and IsRunningChanged fires on each start and each end. ExecuteLongOperation
 * adapts a task with no result to the generic method: success gives true and any exception gives
 * false.
 */
namespace GarriLor.Client;

/// <summary>
/// Runs an operation while the loader shows, and on a failure has the ErrorPresenter show the
/// error and returns the given default instead of throwing.
/// </summary>
public sealed class LongOperationExecutor(ErrorPresenter errorPresenter)
{
    private int _runningOperations;

    public bool IsRunning => _runningOperations > 0;

    public event Action? IsRunningChanged;

    public Task<bool> ExecuteLongOperation(
        Func<Task> sendRequestDelegate,
        string? showErrorMessageOnFailKey = null,
        string? dialogContentText = null,
        bool showError = true)
    {
        return ExecuteLongOperationAndReturnDefaultIfError(
            async () =>
            {
                await sendRequestDelegate();
                return true;
            },
            false,
            showErrorMessageOnFailKey,
            dialogContentText,
            showError);
    }

    public async Task<T> ExecuteLongOperationAndReturnDefaultIfError<T>(
        Func<Task<T>> sendRequestDelegate,
        T defaultValue = default!,
        string? showErrorMessageOnFailKey = null,
        string? dialogContentText = null,
        bool showError = true)
    {
        // The count goes up before the try and comes back down in finally, so a throwing delegate
        // still lowers it. With two overlapping calls the count goes 0, 1, 2, 1, 0.
        SetRunningOperations(+1);
        try
        {
            return await sendRequestDelegate();
        }
        catch (Exception exception)
        {
            // With showError false, the exception is swallowed silently and the caller sees only
            // defaultValue.
            if (showError)
            {
                errorPresenter.ShowError(exception, showErrorMessageOnFailKey, dialogContentText);
            }

            return defaultValue;
        }
        finally
        {
            SetRunningOperations(-1);
        }
    }

    private void SetRunningOperations(int change)
    {
        _runningOperations += change;
        IsRunningChanged?.Invoke();
    }
}
