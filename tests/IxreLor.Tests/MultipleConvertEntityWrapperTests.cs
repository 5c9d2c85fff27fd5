/*
 * Checks that a new MultipleConvertEntityWrapper_w has a null RefWrapper and no first loop entry,
 * and that FirstLoopEnt returns the same object it was given.
 */
using IxreLor;
using Xunit;

public unsafe class MultipleConvertEntityWrapperTests
{
    [Fact]
    public void NewWrapperHasNoEntriesYetAndTakesTheFirstOne()
    {
        MultipleConvertEntityWrapper_w wrapper = new MultipleConvertEntityWrapper_w();
        Assert.True(wrapper.RefWrapper == null);
        Assert.Null(wrapper.FirstLoopEnt);

        ConvertEntitiesLoopWrapper_w entry = new ConvertEntitiesLoopWrapper_w();
        wrapper.FirstLoopEnt = entry;
        Assert.Same(entry, wrapper.FirstLoopEnt);
    }
}
