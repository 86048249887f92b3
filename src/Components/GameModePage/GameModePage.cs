/*
 * Routed page for one game mode chosen by the guid in the URL, plus the other game modes as
 * alternatives. SetParametersAsync loads data only when the incoming id differs from the current
 * one, so re-renders with the same id make no service calls. Both fetches go through the
 * long-operation executor, which returns a default instead of throwing on error.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BpmServices.Contracts;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;
using GarriLor.Client.Abstractions;
using GarriLor.Client.Exceptions;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components.GameModePage;

[Route("/game-modes/{GameModeId:guid}")]
public partial class GameModePage : ComponentBase
{
    private GameModeDto? _gameMode;
    private GameModeDto[]? _otherGameModes;
    private RenderFragment? _bookButtonFragment;

    [Parameter] public required Guid GameModeId { get; set; }

    [CascadingParameter] public Breakpoint Breakpoint { get; set; }

    [Inject] private ApplicationNavigator ApplicationNavigator { get; set; } = null!;
    [Inject] private AppIcons AppIcons { get; set; } = null!;
    [Inject] private IStringLocalizer<GameModePage> Localizer { get; set; } = null!;
    [Inject] private LongOperationExecutor LongOperationExecutor { get; set; } = null!;
    [Inject] private IGameModesService GameModesService { get; set; } = null!;

    public override async Task SetParametersAsync(ParameterView parameters)
    {
        // A missing id, or one equal to the current value, only applies the parameters and returns
        // without reloading.
        if (!parameters.TryGetValue<Guid>(nameof(GameModeId), out Guid gameModeId) || gameModeId == GameModeId)
        {
            await base.SetParametersAsync(parameters);
            return;
        }

        // Parameters are applied first so that GameModeId already holds the new id when the
        // lambdas below read it.
        await base.SetParametersAsync(parameters);

        // If the mode cannot be loaded, the list of other modes is not fetched.
        if ((_gameMode = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(() => GameModesService.GetGameMode(GameModeId, CancellationToken.None))) != null)
        {
            // On error the empty-array default is returned, and the current mode is filtered out
            // of the list.
            _otherGameModes = (await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(() => GameModesService.GetGameModes(CancellationToken.None), Array.Empty<GameModeDto>()))?
                .Where(g => g.Id != GameModeId).ToArray();
        }

        // Forces a re-render because the results arrive only after the awaits.
        StateHasChanged();
    }

    private Task HandleTgRedirectAsync()
    {
        if (string.IsNullOrEmpty(_gameMode?.TgBookChat))
        {
            throw new ApplicationClientException(ErrorMessages.Client.TgLinkIsNull);
        }

        return ApplicationNavigator.GoToExternalUrlAsync(_gameMode.TgBookChat);
    }
}
