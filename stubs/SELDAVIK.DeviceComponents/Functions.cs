// Stand-in for the maker's SELDAVIK.DeviceComponents library (not available): the additional
// (computed) functions of a module: peak, math, limit switch and signal generator channels.
using System;
using System.Collections.Generic;
using SELDAVIK.DeviceComponents.BaseClasses;

namespace SELDAVIK.DeviceComponents
{
	[Serializable]
	public class AdditionalFunctions : XmlParamBase
	{
		public PeakFunctions PeakFunctions { get; set; }
		public MathFunctions MathFunctions { get; set; }
		public LimitSwitchFunctions LimitSwitchFunctions { get; set; }
		public SignalGeneratorFunctions SignalGeneratorFunctions { get; set; }
	}

	[Serializable]
	public class PeakFunctions : XmlParamBase
	{
		public Peak[] Peaks { get; set; } = new Peak[0];
		public int PeakCount => Peaks.Length;
	}

	[Serializable]
	public class MathFunctions : XmlParamBase
	{
		public Math[] Maths { get; set; } = new Math[0];
		public int MathCount => Maths.Length;
	}

	[Serializable]
	public class LimitSwitchFunctions : XmlParamBase
	{
		public LimitSwitch[] LimitSwitches { get; set; } = new LimitSwitch[0];
		public int LimitSwitchCount => LimitSwitches.Length;
	}

	[Serializable]
	public class SignalGeneratorFunctions : XmlParamBase
	{
		public SignalGenerator[] SignalGenerators { get; set; } = new SignalGenerator[0];
		public int SignalGeneratorCount => SignalGenerators.Length;
	}

	[Serializable]
	public class Peak : XmlParamBase
	{
		public int Number { get; set; }
		public eActive Active { get; set; }
		public ePeakTypes Type { get; set; }
		public Input Input { get; set; } = new Input();
		public SignalCtrl SignalCtrl { get; set; }
		public Signal[] Signals { get; set; } = new Signal[0];
	}

	[Serializable]
	public class SignalCtrl : XmlParamBase
	{
		public PeakMode PeakMode { get; set; }
		public PeakMode RunMode { get; set; }
	}

	[Serializable]
	public class PeakMode : XmlParamBase
	{
		public Input Input { get; set; } = new Input();
	}

	/// <summary>A math channel (callers that also use System.Math alias this type).</summary>
	[Serializable]
	public class Math : XmlParamBase
	{
		public int Number { get; set; }
		public eActive Active { get; set; }
		public MathType MathType { get; set; } = new MathType();
		public ZeroOffset ZeroOffset { get; set; } = new ZeroOffset();
	}

	[Serializable]
	public class MathType : ActiveTypeBase<eMathTypes>
	{
		public AddMultiply AddMultiply { get => Part<AddMultiply>(); set => SetPart(value); }
		public AngleDifference AngleDifference { get => Part<AngleDifference>(); set => SetPart(value); }
		public Logic Logic { get => Part<Logic>(); set => SetPart(value); }
		public Matrix Matrix { get => Part<Matrix>(); set => SetPart(value); }
		public PID PID { get => Part<PID>(); set => SetPart(value); }
		public RMS RMS { get => Part<RMS>(); set => SetPart(value); }
		public RotationalVibration RotationalVibration { get => Part<RotationalVibration>(); set => SetPart(value); }
	}

	/// <summary>A math kind: its computed signals.</summary>
	[Serializable]
	public abstract class MathKind : XmlParamBase
	{
		public Signal[] Signals { get; set; } = new Signal[0];
	}

	/// <summary>A math kind with several inputs.</summary>
	[Serializable]
	public abstract class MultiInputMath : MathKind
	{
		public Input[] Inputs { get; set; } = new Input[0];
	}

	/// <summary>A math kind with one input.</summary>
	[Serializable]
	public abstract class SingleInputMath : MathKind
	{
		public Input Input { get; set; } = new Input();
	}

	[Serializable] public class AddMultiply : MultiInputMath { }
	[Serializable] public class AngleDifference : MultiInputMath { }
	[Serializable]
	public class Matrix : MultiInputMath
	{
		public MatrixRow[] CoeffRows { get; set; } = new MatrixRow[0];
	}

	[Serializable]
	public class MatrixRow : XmlParamBase
	{
		public double[] Coeffs { get; set; } = new double[0];
	}

	[Serializable]
	public class Logic : MultiInputMath
	{
		public LogicType Type { get; set; } = new LogicType();
		public int Count { get; set; }
	}

	[Serializable]
	public class PID : MultiInputMath
	{
		public PidMode Mode { get; set; } = new PidMode();
		public bool Enable { get; set; }
	}

	[Serializable]
	public class RMS : SingleInputMath
	{
		public double Period { get; set; }
	}

	[Serializable] public class RotationalVibration : SingleInputMath { }

	[Serializable]
	public class PidMode : ActiveTypeBase<ePidMode>
	{
		public PidModeKind Static { get => Part<PidModeKind>(); set => SetPart(value); }
		public PidModeKind Dynamic { get => Part<PidModeKind>(); set => SetPart(value); }
	}

	[Serializable]
	public class PidModeKind : XmlParamBase
	{
		public Input Input { get; set; } = new Input();
	}

	[Serializable]
	public class LogicType : ActiveTypeBase<eLogicTypes>
	{
	}

	[Serializable]
	public class LimitSwitch : XmlParamBase
	{
		public int Number { get; set; }
		public eActive Active { get; set; }
		public Input Input { get; set; } = new Input();
		public double Level { get; set; }
		public eOutputLogic OutputLogic { get; set; }
		public eSwitchingDirection SwitchingDirection { get; set; }
		public Signal[] Signals { get; set; } = new Signal[0];
	}

	[Serializable]
	public class SignalGenerator : XmlParamBase
	{
		public int Number { get; set; }
		public eActive Active { get; set; }
		public Signal[] Signals { get; set; } = new Signal[0];
	}
}
