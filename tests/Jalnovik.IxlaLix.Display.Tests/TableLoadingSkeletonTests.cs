/*
 * Checks that TableLoadingSkeleton clamps its Row and Col counts and builds its table classes from
 * Dense, Outlined and Elevation.
 */
namespace Jalnovik.IxlaLix.Display.Tests;

public class TableLoadingSkeletonTests : DisplayTestContext
{
    [Fact]
    public void RowsAndColumnsAreClampedToTheirRanges()
    {
        // Row 0 and Col 20 give one row of ten skeletons: rows are raised to at least 1 and
        // columns capped at 10.
        var cut = Render<TableLoadingSkeleton>(parameters => parameters
            .Add(p => p.Row, 0)
            .Add(p => p.Col, 20));

        Assert.Single(cut.FindAll(".mud-table > div"));
        Assert.Equal(10, cut.FindAll(".mud-skeleton").Count);
    }

    [Fact]
    public void TableClassesFollowDenseOutlinedAndElevation()
    {
        var raised = Render<TableLoadingSkeleton>(parameters => parameters
            .Add(p => p.Dense, true)
            .Add(p => p.Elevation, 4));
        var outlined = Render<TableLoadingSkeleton>(parameters => parameters
            .Add(p => p.Outlined, true)
            .Add(p => p.Elevation, 4));

        Assert.Equal("mud-table mud-simple-table mud-table-dense mud-elevation-4", raised.Find("div").ClassName);
        // With Outlined set, Elevation 4 adds no elevation class.
        Assert.Equal("mud-table mud-simple-table mud-table-outlined", outlined.Find("div").ClassName);
    }
}
