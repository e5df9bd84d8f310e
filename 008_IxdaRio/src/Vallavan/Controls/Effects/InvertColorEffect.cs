/*
 * Applies a compiled pixel shader to the element it is attached to. The shader is loaded from a
 * pack URI in the Controls assembly and shared by every instance.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Vallavan.Controls.Effects;

public sealed class InvertColorEffect : ShaderEffect
{
	private static readonly PixelShader _pixelShader = new PixelShader
	{
		UriSource = new Uri("pack://application:,,,/Controls;component/Effects/InvertColorEffect/InvertColorEffect.ps")
	};

	/// <summary>
	/// Binds Input to shader sampler register 0.
	/// </summary>
	public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(InvertColorEffect), 0);

	public Brush Input
	{
		get
		{
			return (Brush)GetValue(InputProperty);
		}
		set
		{
			SetValue(InputProperty, value);
		}
	}

	public InvertColorEffect()
	{
		base.PixelShader = _pixelShader;
		UpdateShaderValue(InputProperty);
	}
}
