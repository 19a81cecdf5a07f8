/*
 * Tests the form dialog that builds inputs from an object's public properties. OpenAsync renders
 * the dialog provider, opens the form for a new Signup and adds each submitted item to submitted.
 * Tests fill fields by position and submit. They check that values land on the same object and
 * that a missing required name blocks the submit. They also check that cancel gives a cancelled
 * result and that only the extra-small breakpoint makes the dialog full screen.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace Jalnovik.IxlaLix.Display.Tests;

public class DynamicFormTests : DisplayTestContext
{
    public enum Plan { Free, Pro }

    /// <summary>
    /// One property of each kind the form is checked against: a required string with a display
    /// name, an int, a bool, an enum and a nullable date.
    /// </summary>
    public class Signup
    {
        [Required, Display(Name = "Full name")]
        public string Name { get; set; }
        public int Age { get; set; }
        public bool Subscribe { get; set; }
        public Plan Plan { get; set; }
        public DateTime? Start { get; set; }
    }

    /// <summary>
    /// Each successful submit appends its item here; an empty list after a test shows the callback
    /// never ran.
    /// </summary>
    private readonly List<Signup> submitted = [];

    private async Task<(IRenderedComponent<MudDialogProvider> Provider, IDialogReference Dialog, Signup Item)> OpenAsync()
    {
        var provider = RenderDialogProvider();
        var item = new Signup();
        var dialog = await provider.InvokeAsync(() => DialogService.DynamicForm("Sign up", item, EventCallback.Factory.Create<Signup>(this, submitted.Add)));
        return (provider, dialog, item);
    }

    [Fact]
    public async Task EnteredValuesReachTheItemAndSubmitClosesWithOk()
    {
        var (provider, dialog, item) = await OpenAsync();

        // The text inputs come in property order, so index 0 is Name and 1 is Age; the checkbox,
        // select and date picker are reached separately.
        var fields = provider.FindAll("input.mud-input-root");
        fields[0].Change("Ada");
        fields[1].Change("36");
        provider.Find("input[type=checkbox]").Change(true);
        // The select and date picker are driven through their change callbacks inside InvokeAsync
        // rather than by clicking through their popups.
        await provider.InvokeAsync(() => provider.FindComponent<MudSelect<Plan>>().Instance.ValueChanged.InvokeAsync(Plan.Pro));
        await provider.InvokeAsync(() => provider.FindComponent<MudDatePicker>().Instance.DateChanged.InvokeAsync(new DateTime(2026, 12, 24)));
        provider.Find("form").Submit();

        Assert.Equal(true, (await dialog.Result).Data);
        // Same proves the callback received the very object passed in, not a copy.
        Assert.Same(item, Assert.Single(submitted));
        Assert.Equal(("Ada", 36, true, Plan.Pro, new DateTime(2026, 12, 24)), (item.Name, item.Age, item.Subscribe, item.Plan, item.Start));
    }

    [Fact]
    public async Task SubmitClosesWhenTheCallbackFinishesAwayFromTheRenderer()
    {
        var provider = RenderDialogProvider();
        var dialog = await provider.InvokeAsync(() => DialogService.DynamicForm("Sign up", new Signup { Name = "Ada" }, EventCallback.Factory.Create<Signup>(this, _ => Task.Delay(20))));

        provider.Find("form").Submit();

        Assert.Equal(true, (await dialog.Result).Data);
        provider.WaitForAssertion(() => Assert.Empty(provider.FindAll(".mud-dialog")));
    }

    [Fact]
    public async Task EachPropertyGetsAnInputLabelledByItsDisplayName()
    {
        var (provider, _, _) = await OpenAsync();

        // Labels follow property order, and Name shows its Display name; Subscribe is absent here
        // because the checkbox carries its label in its own element, checked next.
        Assert.Equal(["Full name", "Age", "Plan", "Start"], provider.FindAll("label.mud-input-label").Select(label => label.TextContent));
        Assert.Contains("Subscribe", provider.Find(".mud-checkbox").TextContent);
    }

    [Fact]
    public async Task AMissingRequiredValueShowsItsMessageAndKeepsTheDialogOpen()
    {
        var (provider, dialog, _) = await OpenAsync();

        provider.Find("form").Submit();

        Assert.Contains("The Full name field is required.", provider.Find(".mud-input-helper-text").TextContent);
        Assert.Empty(submitted);
        // An incomplete Result shows the dialog is still waiting, not merely that its markup
        // remained.
        Assert.False(dialog.Result.IsCompleted);
    }

    [Fact]
    public async Task CancelGivesACancelledResult()
    {
        var (provider, dialog, _) = await OpenAsync();

        provider.FindAll("button").Single(button => button.TextContent.Trim() == "Cancel").Click();

        Assert.True((await dialog.Result).Canceled);
        Assert.Empty(submitted);
    }

    [Fact]
    public async Task OnlyTheExtraSmallBreakpointMakesTheDialogFullScreen()
    {
        var (provider, _, _) = await OpenAsync();
        var breakpoints = provider.FindComponent<MudBreakpointProvider>().Instance;

        // Xs yields one full-screen dialog and Sm none, so only the smallest breakpoint switches
        // to full screen.
        await provider.InvokeAsync(() => breakpoints.OnBreakpointChanged.InvokeAsync(Breakpoint.Xs));
        Assert.Single(provider.FindAll(".mud-dialog-fullscreen"));
        await provider.InvokeAsync(() => breakpoints.OnBreakpointChanged.InvokeAsync(Breakpoint.Sm));
        Assert.Empty(provider.FindAll(".mud-dialog-fullscreen"));
    }
}
