namespace FileHasher.Tests {
    using Xunit;
    using DelphiSystem = Borland.Delphi.Units.System;

    public class SystemTests {

        [Fact]
        public void CompareStringsIsOrdinalWithNullAsEmpty() {
            Assert.Equal(0, DelphiSystem.CompareStrings("ABC", "ABC"));
            Assert.Equal(-1, DelphiSystem.CompareStrings("AB", "ABC"));
            Assert.Equal(1, DelphiSystem.CompareStrings("ABC", "AB"));
            Assert.Equal(0, DelphiSystem.CompareStrings(null, ""));
            Assert.Equal(-1, DelphiSystem.CompareStrings(null, "A"));
            Assert.Equal(-1, DelphiSystem.CompareStrings("A", "a"));
            Assert.Equal(1, DelphiSystem.CompareStrings("b", "B"));
        }
    }
}
