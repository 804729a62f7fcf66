using Xunit;

// The tests share Settings.xml, License.lic and the isolated storage of one profile.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
