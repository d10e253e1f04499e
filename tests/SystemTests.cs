/*
 * Checks two Delphi runtime helpers: string comparison that returns only -1, 0 or 1, and
 * GetMetaOf, which maps an object to its class helper singleton.
 */
namespace FileHasher.Tests {
    using Borland.Delphi;
    using WinForm;
    using Xunit;
    using DelphiSystem = Borland.Delphi.Units.System;

    public class SystemTests {

        [Fact]
        public void CompareStringsIsOrdinalWithNullAsEmpty() {
            Assert.Equal(0, DelphiSystem.CompareStrings("ABC", "ABC"));
            Assert.Equal(-1, DelphiSystem.CompareStrings("AB", "ABC"));
            Assert.Equal(1, DelphiSystem.CompareStrings("ABC", "AB"));
            Assert.Equal(0, DelphiSystem.CompareStrings(null, ""));
            // Ordinal order puts 'A' (65) before 'a' (97), so case matters and uppercase sorts
            // first.
            Assert.Equal(-1, DelphiSystem.CompareStrings("A", "a"));
            Assert.Equal(1, DelphiSystem.CompareStrings("b", "B"));
        }

        [Fact]
        public void GetMetaOfFindsTheClassHelper() {
            using (TWinForm form = new TWinForm()) {
                TClassHelperBase meta = DelphiSystem.GetMetaOf(form);
                Assert.Same(TWinForm.TWinFormMeta.Instance, meta);
                using (TWinForm created = (TWinForm)((TWinForm.TWinFormMeta)meta).CreateInstance()) {
                    Assert.NotSame(form, created);
                }
            }
            // A null object yields no helper, while a helper passed in is returned as it is.
            Assert.Null(DelphiSystem.GetMetaOf(null));
            Assert.Same(TWinForm.TWinFormMeta.Instance, DelphiSystem.GetMetaOf(TWinForm.TWinFormMeta.Instance));
        }
    }
}
