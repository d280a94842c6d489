using System;
using System.Linq;
using Xunit;

namespace DalviVia.Tests
{
    public class SliceTests
    {
        [Fact]
        public void FirmwareImageIsSentInFullSlicesThenAShortLastSlice()
        {
            // UpdateFirmware feeds a 112640-byte F070RB image to XMODEM in 4096-byte slices.
            byte[] image = Enumerable.Range(0, 112640).Select(i => (byte)(i * 7)).ToArray();

            var slices = image.Slices(4096).ToList();

            Assert.Equal(28, slices.Count);
            Assert.All(slices.Take(27), s => Assert.Equal(4096, s.Length));
            // 112640 is 27 * 4096 + 2048, so only the last slice is short.
            Assert.Equal(2048, slices[27].Length);
            Assert.Equal(image, slices.SelectMany(s => s).ToArray());
        }

        [Fact]
        public void PaddedSlicesKeepTheFullLengthWithDefaultsInTheTail()
        {
            var slices = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }.Slices(count: 4, padToLength: true).ToList();

            // Ten bytes in fours leave two for the third slice, and padding fills it with zeros.
            Assert.Equal(new byte[] { 9, 10, 0, 0 }, slices[2]);
            // Unpadded, CopySlice stops at the array end, so index 4 of six bytes yields two.
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6 }.CopySlice(index: 4, length: 4), new byte[] { 5, 6 });
        }

        [Fact]
        public void NegativeIndexIsLeftToArrayCopyToReject()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => new byte[] { 1, 2, 3 }.CopySlice(index: -1, length: 2));
        }
    }
}
