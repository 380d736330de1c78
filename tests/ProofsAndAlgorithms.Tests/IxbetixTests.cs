/*
 * Captures the console output of the Ixbetix computer samples and checks that each one introduces
 * its computer, CPU and GPU in three lines. The fixed-part computers build their own parts. The
 * FourStep, ThreeStep and ConstructorDI computers are handed their parts, and the last of these is
 * called through IAOPInterface.
 */
using System;
using Ixbetix.AOP;
using Xunit;
using DI = Ixbetix.Computer.ConstructorDI;
using Four = Ixbetix.Fitting.FourStep;
using Three = Ixbetix.Fitting.ThreeStep;

namespace ProofsAndAlgorithms.Tests
{
    [Collection("Console")]
    public class IxbetixTests
    {
        /// <summary>
        /// The first two breaks are a fixed \r\n and only the last is Environment.NewLine, so on
        /// Linux the expected text ends in \n while its inner breaks stay \r\n.
        /// </summary>
        static string Lines(string computer, string cpu, string gpu) =>
            "电脑名称：" + computer + "\r\n中央处理器名称：" + cpu + "\r\n显卡名称：" + gpu + Environment.NewLine;

        [Fact]
        public void ComputersWithFixedPartsIntroduceThemselves()
        {
            Assert.Equal(Lines("惠普电脑", "AMD中央处理器", "ATI显卡"), ProgramRunner.Capture(() => new Ixbetix.Computer.惠普电脑().Introduce()));
            Assert.Equal(Lines("联想电脑", "Intel中央处理器", "Navidia显卡"), ProgramRunner.Capture(() => new Ixbetix.Computer.联想电脑().Introduce()));
        }

        [Fact]
        public void FourStepComputerIntroducesThePartsItWasGiven()
        {
            // The FourStep and ThreeStep constructors take the GPU first; the constructor-injected
            // one below takes the CPU first.
            var hp = new Ixbetix.Computer.FourStep.惠普电脑(new Four.Navidia显卡(), new Four.Intel中央处理器());
            Assert.Equal(Lines("惠普电脑", "Intel中央处理器", "Navidia显卡"), ProgramRunner.Capture(hp.Introduce));
        }

        [Fact]
        public void ThreeStepComputerIntroducesThePartsItWasGiven()
        {
            var lenovo = new Ixbetix.Computer.ThreeStep.联想电脑(new Three.ATI显卡(), new Three.AMD中央处理器());
            Assert.Equal(Lines("联想电脑", "AMD中央处理器", "ATI显卡"), ProgramRunner.Capture(lenovo.Introduce));
        }

        [Fact]
        public void ConstructorInjectedComputerIntroducesThroughTheAopInterface()
        {
            IAOPInterface lenovo = new DI.联想电脑(new DI.AMD中央处理器(), new DI.ATI显卡());
            Assert.Equal(Lines("联想电脑", "AMD中央处理器", "ATI显卡"), ProgramRunner.Capture(lenovo.Intruduce));
        }
    }
}
