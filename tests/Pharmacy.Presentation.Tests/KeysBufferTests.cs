using System;
using Pharmacy.Presentation.Helpers;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    public class KeysBufferTests
    {
        [Fact]
        public void KeysTypedDuringTheSessionAreReplayedWithTheCursor()
        {
            using (var buffer = new KeysBuffer())
            {
                var session = Guid.NewGuid();
                buffer.OnKeyDown("x");
                buffer.StartBuffering(session);
                buffer.OnKeyDown("ab");
                buffer.OnKeyDown("c");

                int cursor;
                Assert.Equal("abc", buffer.GetBuffer(session, out cursor));
                Assert.Equal(3, cursor);
                Assert.Null(buffer.GetBuffer(Guid.NewGuid(), out cursor));
                Assert.Equal(-1, cursor);
            }
        }

        [Fact]
        public void EditingKeysMoveTheCursorAndTabEndsTheSession()
        {
            using (var buffer = new KeysBuffer())
            {
                var session = Guid.NewGuid();
                buffer.StartBuffering(session);
                buffer.OnKeyDown("abcd");
                buffer.OnKeyPress(0x25); // left: cursor 3
                buffer.OnKeyPress(0x08); // backspace removes "c"
                buffer.OnKeyPress(0x24); // home
                buffer.OnKeyPress(0x2E); // delete removes "a"

                int cursor;
                Assert.Equal("bd", buffer.GetBuffer(session, out cursor));
                Assert.Equal(0, cursor);

                buffer.OnKeyPress(0x09); // tab
                Assert.False(buffer.SessionStarted);
                Assert.Null(buffer.GetBuffer(session, out cursor));
            }
        }

        [Fact]
        public void KeysAndSpacesAreInsertedAtTheCursor()
        {
            using (var buffer = new KeysBuffer())
            {
                var session = Guid.NewGuid();
                buffer.StartBuffering(session);
                buffer.OnKeyDown("bc");
                buffer.OnKeyPress(0x24); // home
                buffer.OnKeyDown("a");
                buffer.OnKeyPress(0x23); // end
                buffer.OnKeyPress(0x20); // space
                buffer.OnKeyDown("d");

                int cursor;
                Assert.Equal("abc d", buffer.GetBuffer(session, out cursor));
                Assert.Equal(5, cursor);

                buffer.OnKeyPress(0x08); // backspace removes "d"
                buffer.OnKeyPress(0x08); // backspace removes the space
                Assert.Equal("abc", buffer.GetBuffer(session, out cursor));
                Assert.Equal(3, cursor);
            }
        }
    }
}
