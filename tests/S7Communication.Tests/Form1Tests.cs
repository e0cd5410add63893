using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using S7Communication;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test drives Form1 as the program shows it, aimed at the PLC stand-in on 127.0.0.1.
public class Form1Tests : IDisposable
{
    readonly Form1 form = new Form1();

    public Form1Tests()
    {
        form.Show();
        // This is set before any Connect click, and the form title then ends with this address.
        Control("txIPAddress").Text = "127.0.0.1";
    }

    public void Dispose()
    {
        form.Dispose();
    }

    Control Control(string name)
    {
        return form.Controls[name];
    }

    void Click(string text)
    {
        // Single throws when no button, or more than one, has this caption.
        form.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();
    }

    Color[] InputColors()
    {
        // Buttons named "1" to "8" in order, so element 0 shows input bit 0.
        return Enumerable.Range(1, 8).Select(i => form.getButton(i.ToString()).BackColor).ToArray();
    }

    [Fact]
    public void ConnectToListeningPlcSaysConnected()
    {
        using (new Plc())
        {
            Click("Connect");
            Assert.Equal("v 1.1 Connected 127.0.0.1", form.Text);
        }
    }

    [Fact]
    public void StartOpensForm1UntilItCloses()
    {
        // Main is internal and static, so reflection finds it. It runs on its own thread so this
        // test can poll for the form it opens.
        MethodInfo main = typeof(Form1).Assembly.GetType("S7Communication.My.MyApplication").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
        Thread program = new Thread(() => main.Invoke(null, new object[] { new string[0] }));
        program.Start();
        Stopwatch clock = Stopwatch.StartNew();
        Form1 started = null;
        while (started == null && clock.ElapsedMilliseconds < 5000)
        {
            Thread.Sleep(100);
            // The fixture's own Form1 is open too and must be skipped.
            started = Application.OpenForms.OfType<Form1>().FirstOrDefault(f => f != form);
        }
        Assert.NotNull(started);
        started.Invoke(new Action(() => Assert.Equal("v 1.1", started.Text)));
        started.Invoke(new Action(started.Close));
        // A successful Join shows Run returned once its main form closed.
        Assert.True(program.Join(5000));
    }

    [Fact]
    public void ConnectWithNothingListeningOrNoAnswerSaysDisConnected()
    {
        // Nothing listens on port 102 here, so the TCP connect itself fails.
        Click("Connect");
        Assert.Equal("v 1.1 DisConnected 127.0.0.1", form.Text);
        // This listener accepts the connection but never answers the connection request, so the
        // failure comes from the missing reply.
        TcpListener silent = new TcpListener(IPAddress.Loopback, 102);
        silent.Start();
        try
        {
            Click("Connect");
            Assert.Equal("v 1.1 DisConnected 127.0.0.1", form.Text);
        }
        finally
        {
            silent.Stop();
        }
    }

    [Fact]
    public void ReadShowsFourBytesOfDB17OnlyWhenConnectedAndRead()
    {
        using (new Plc("DB17.200=1,2,3,4"))
        {
            Click("Read");
            Assert.Equal("", Control("txValue").Text);
            Click("Connect");
            Click("Read");
            Assert.Equal("1#2#3#4", Control("txValue").Text);
            Control("txStart").Text = "300";
            Click("Read");
            Assert.Equal("", Control("txValue").Text);
        }
    }

    [Fact]
    public void OutputTogglesOutputByteBetweenSevenAndZeroOnlyWhenConnected()
    {
        using (Plc plc = new Plc("Q0=9"))
        {
            Click("Output");
            // Not connected, so Q0 keeps its initial 9.
            Assert.Equal(9, plc.Memory["Q"][0]);
            Click("Connect");
            Click("Output");
            Assert.Equal(7, plc.Memory["Q"][0]);
            Click("Output");
            Assert.Equal(0, plc.Memory["Q"][0]);
        }
    }

    [Fact]
    public void TimerShowsInputBitsOnButtonsAndBytesOnLabelsWhileRead()
    {
        using (Plc plc = new Plc("I0=5", "Q0=7"))
        {
            Click("Connect");
            Stopwatch clock = Stopwatch.StartNew();
            // Messages are pumped because the form's timer fires only through this thread's
            // message loop.
            while (Control("Label1").Text != "5" && clock.ElapsedMilliseconds < 5000)
                Application.DoEvents();
            Assert.Equal("5", Control("Label1").Text);
            Assert.Equal("7", Control("Label3").Text);
            // I0=5 is binary 00000101, so bits 0 and 2 show SkyBlue on buttons 1 and 3 and the
            // rest stay Red.
            Assert.Equal(new[] { Color.SkyBlue, Color.Red, Color.SkyBlue, Color.Red, Color.Red, Color.Red, Color.Red, Color.Red }, InputColors());
            lock (plc.Memory)
                plc.Memory.Remove("I");
            clock.Restart();
            while (clock.ElapsedMilliseconds < 1500)
                Application.DoEvents();
            Assert.Equal("5", Control("Label1").Text);
        }
    }

    [Fact]
    public void TestLightsInputOneAndTwo()
    {
        // Needs no PLC: Test alone turns buttons 1 and 2 SkyBlue.
        Click("Test");
        Assert.Equal(new[] { Color.SkyBlue, Color.SkyBlue, Color.Red, Color.Red, Color.Red, Color.Red, Color.Red, Color.Red }, InputColors());
    }
}
