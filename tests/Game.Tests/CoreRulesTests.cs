/*
 * Checks two core rules. The events manager calls a listener only for the exact event type it
 * registered, once however often it was added, and not after removal. A flat cell index maps to
 * its layer and segment, with the per-layer counts and rotations agreeing either way.
 */
using Xunit;

public class CoreRulesTests
{
    class Parent : GameEvent { }
    class Child : Parent { }

    [Fact]
    public void EventsManager_dispatches_on_the_exact_type_and_ignores_a_second_registration()
    {
        int parents = 0;
        EventsManager.EventDelegate<Parent> onParent = e => parents++;
        EventsManager.AddListener(onParent);
        EventsManager.AddListener(onParent);
        EventsManager.Raise(new Parent());
        // Child derives from Parent but is not dispatched to Parent listeners, so only the first
        // Raise counts and parents ends at 1.
        EventsManager.Raise(new Child());
        EventsManager.RemoveListener(onParent);
        EventsManager.Raise(new Parent());
        Assert.Equal(1, parents);
    }

    [Theory]
    [InlineData(0, 0, 0)]
    [InlineData(33, 1, 1)]
    [InlineData(20 * 32, 20, 0)]
    [InlineData(20 * 32 + 64 + 5, 21, 5)]
    public void Cell_index_converts_to_layer_and_segment_across_the_resolution_cutoff(int index, int layer, int segment)
    {
        int seg;
        Assert.Equal(layer, Utilities.ConvertIndexToLayer(index, out seg));
        Assert.Equal(segment, seg);
        // In the last case 709 maps to layer 21, segment 5, and 704 cells fill layers 0 to 20.
        // That is 20 layers of 32 followed by layer 20 with 64.
        Assert.Equal(index - segment, Utilities.GetTotalCellsTakenUpToLayer(layer));
        Assert.Equal(Utilities.GetNumberOfSegmentsInLayer(layer), Utilities.GetNumberOfSegmentsFromIndex(index));
        Assert.Equal(Utilities.GetRotationOfSegmentInLayer(layer), Utilities.GetRotationPerSegmentWithIndex(index));
    }
}
