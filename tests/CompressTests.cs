using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenraNo.Tests
{
    public class CompressTests
    {
    }
}
