/*
 * Covers the state components. Each has a default title and body taken from
 * StateComponentResource. A button or link renders only when it has both a label and a handler or
 * address. Further tests check each component's extras: diagnostic text and its typography, a
 * 100px image width, and the two ordered buttons, link and loading spinner of State.
 */
using Jalnovik.IxlaLix.Display.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace Jalnovik.IxlaLix.Display.Tests;

public class StateTests : DisplayTestContext
{
    /// <summary>
    /// Each row pairs a component with its resource key prefix; the two Route components use
    /// prefixes starting with Application, unlike their type names.
    /// </summary>
    [Theory]
    [InlineData(typeof(ApplicationErrorState), "ApplicationErrorState")]
    [InlineData(typeof(ComponentErrorState), "ComponentErrorState")]
    [InlineData(typeof(DataEmptyState), "DataEmptyState")]
    [InlineData(typeof(DataUnauthorizedState), "DataUnauthorizedState")]
    [InlineData(typeof(RouteNotFoundState), "ApplicationRouteNotFoundState")]
    [InlineData(typeof(RouteUnauthorizedState), "ApplicationRouteUnauthorizedState")]
    public void DefaultTitleAndBodyComeFromTheResources(Type state, string resourcePrefix)
    {
        // Builds the render tree by hand because the theory supplies a Type rather than a generic
        // argument.
        var cut = Render(builder =>
        {
            builder.OpenComponent(0, state);
            builder.CloseComponent();
        });

        // Keys are the prefix plus "_Title" or "_Body", for example "DataEmptyState_Title".
        Assert.Equal(StateComponentResource.ResourceManager.GetString($"{resourcePrefix}_Title"), cut.Find("h5").TextContent);
        Assert.Equal(StateComponentResource.ResourceManager.GetString($"{resourcePrefix}_Body"), cut.Find("p").TextContent);
        // With no parameters, no button, link or image is rendered.
        Assert.Empty(cut.FindAll("button, a, img"));
    }

    [Fact]
    public void ApplicationErrorStateShowsItsButtonLinkAndDiagnosticFootnote()
    {
        var clicks = 0;
        var cut = Render<ApplicationErrorState>(parameters => parameters
            .Add(p => p.PrimaryButtonLabel, "Reload")
            .Add(p => p.OnPrimaryButtonClick, () => clicks++)
            .Add(p => p.SecondaryLinkHref, "/help")
            .Add(p => p.SecondaryLinkLabel, "Get help")
            .Add(p => p.DiagnosticInfo, "Trace 42"));

        cut.Find("button").Click();

        Assert.Equal(1, clicks);
        Assert.Equal("Reload", cut.Find("button").TextContent.Trim());
        Assert.Equal("/help", cut.Find("a").GetAttribute("href"));
        Assert.Equal("Get help", cut.Find("a").TextContent);
        // ApplicationErrorState shows the diagnostic in button-style typography, where
        // ComponentErrorState uses caption style.
        Assert.Equal("Trace 42", cut.Find("span.mud-typography-button").TextContent);
    }

    [Fact]
    public void AStateButtonNeedsAHandlerAndALabelAndTheLinkAnHrefAndALabel()
    {
        // A label without a click handler gives no button, and a link label without an href gives
        // no link.
        var withoutHandler = Render<ApplicationErrorState>(parameters => parameters
            .Add(p => p.PrimaryButtonLabel, "Reload")
            .Add(p => p.SecondaryLinkLabel, "Get help"));
        // A whitespace-only label counts as missing even though a handler is set.
        var withoutLabel = Render<ApplicationErrorState>(parameters => parameters
            .Add(p => p.PrimaryButtonLabel, " ")
            .Add(p => p.OnPrimaryButtonClick, () => { }));

        Assert.Empty(withoutHandler.FindAll("button, a"));
        Assert.Empty(withoutLabel.FindAll("button, a"));
    }

    [Fact]
    public void ComponentErrorStateShowsItsButtonDiagnosticAndAFixedWidthImage()
    {
        var clicks = 0;
        var cut = Render<ComponentErrorState>(parameters => parameters
            .Add(p => p.Image, "error.svg")
            .Add(p => p.PrimaryButtonLabel, "Retry")
            .Add(p => p.OnPrimaryButtonClick, () => clicks++)
            .Add(p => p.DiagnosticInfo, "Widget failed"));

        cut.Find("button").Click();

        Assert.Equal(1, clicks);
        // ComponentErrorState and DataUnauthorizedState fix the image width at 100px;
        // RouteNotFoundState sets no inline style.
        Assert.Equal("width: 100px", cut.Find("img[src='error.svg']").GetAttribute("style"));
        Assert.Equal("Widget failed", cut.Find("span.mud-typography-caption").TextContent);
    }

    [Fact]
    public void DataEmptyStateButtonReachesItsHandler()
    {
        // Stays null unless the click reaches the handler with its MouseEventArgs.
        MouseEventArgs received = null;
        var cut = Render<DataEmptyState>(parameters => parameters
            .Add(p => p.Title, "No orders")
            .Add(p => p.Body, new MarkupString("Add <b>one</b>"))
            .Add(p => p.PrimaryButtonLabel, "New order")
            .Add(p => p.OnPrimaryButtonClick, args => received = args));

        cut.Find("button").Click();

        Assert.NotNull(received);
        // Body is a MarkupString, so its b tag renders as an element rather than text.
        Assert.Equal("one", cut.Find("p b").TextContent);
    }

    [Fact]
    public void DataUnauthorizedStateShowsTitleBodyAndImageOnly()
    {
        var cut = Render<DataUnauthorizedState>(parameters => parameters
            .Add(p => p.Title, "Locked")
            .Add(p => p.Image, "lock.svg"));

        Assert.Equal("Locked", cut.Find("h5").TextContent);
        Assert.Equal("width: 100px", cut.Find("img").GetAttribute("style"));
        Assert.Empty(cut.FindAll("button, a"));
    }

    [Fact]
    public void RouteNotFoundStateButtonNavigatesByHrefAndNeedsALabel()
    {
        var cut = Render<RouteNotFoundState>(parameters => parameters
            .Add(p => p.Image, "lost.svg")
            .Add(p => p.PrimaryButtonHref, "/")
            .Add(p => p.PrimaryButtonLabel, "Home"));
        var withoutHref = Render<RouteNotFoundState>(parameters => parameters
            .Add(p => p.PrimaryButtonLabel, "Home"));

        Assert.Equal("/", cut.Find("a").GetAttribute("href"));
        Assert.Equal("Home", cut.Find("a").TextContent.Trim());
        Assert.Null(cut.Find("img").GetAttribute("style"));
        Assert.Empty(withoutHref.FindAll("a, button"));
    }

    [Fact]
    public void RouteUnauthorizedStateButtonNavigatesByHref()
    {
        var cut = Render<RouteUnauthorizedState>(parameters => parameters
            .Add(p => p.PrimaryButtonHref, "/login")
            .Add(p => p.PrimaryButtonLabel, "Sign in"));
        var withoutLabel = Render<RouteUnauthorizedState>(parameters => parameters
            .Add(p => p.PrimaryButtonHref, "/login"));

        Assert.Equal("/login", cut.Find("a").GetAttribute("href"));
        Assert.Empty(withoutLabel.FindAll("a, button"));
    }

    [Fact]
    public void StateShowsBothButtonsInOrderTheLinkAndTheSpinnerWhileLoading()
    {
        var clicked = new List<string>();
        // State takes two primary buttons, each with its own label and handler, plus a
        // supplementary link and IsLoading.
        var cut = Render<State>(parameters => parameters
            .Add(p => p.Title, "Syncing")
            .Add(p => p.PrimaryButtonOneLabel, "Pause")
            .Add(p => p.OnPrimaryButtonOneClick, () => clicked.Add("one"))
            .Add(p => p.PrimaryButtonTwoLabel, "Stop")
            .Add(p => p.OnPrimaryButtonTwoClick, () => clicked.Add("two"))
            .Add(p => p.SupplementaryLinkHref, "/status")
            .Add(p => p.SupplementaryLinkLabel, "Status")
            .Add(p => p.IsLoading, true));

        var buttons = cut.FindAll("button");
        // Only the second button is clicked, so a list holding just "two" shows each handler is
        // bound to its own button.
        buttons[1].Click();

        Assert.Equal(["Pause", "Stop"], buttons.Select(b => b.TextContent.Trim()));
        Assert.Equal(["two"], clicked);
        Assert.Equal("/status", cut.Find("a").GetAttribute("href"));
        Assert.Single(cut.FindAll(".mud-progress-circular"));
    }

    [Fact]
    public void StateRendersEachButtonOnItsOwnAndNoSpinnerWhenNotLoading()
    {
        // Button one has a label but no handler, so only Stop renders; IsLoading left at its
        // default shows no spinner.
        var cut = Render<State>(parameters => parameters
            .Add(p => p.Title, "Idle")
            .Add(p => p.PrimaryButtonOneLabel, "Start")
            .Add(p => p.PrimaryButtonTwoLabel, "Stop")
            .Add(p => p.OnPrimaryButtonTwoClick, () => { }));

        Assert.Equal("Stop", cut.Find("button").TextContent.Trim());
        Assert.Single(cut.FindAll("button"));
        Assert.Empty(cut.FindAll(".mud-progress-circular, a"));
    }
}
