/*
 * Gives generic code addition, comparison and clamping for a struct type T by building expression
 * trees and compiling them once per T in the static constructor. ModifiableValue<T> and
 * ValueModifier<T> use these delegates in place of operators, which C# generics cannot call
 * directly. If T lacks a + or comparison operator, building the expression throws, so the type
 * fails to initialize on first use.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace StreamGame.Modifiers
{
	public static class GenericOperations<T>
		where T : struct
	{
		static GenericOperations()
		{
			var a = Expression.Parameter(typeof(T), "a");
			var b = Expression.Parameter(typeof(T), "b");
			var c = Expression.Parameter(typeof(float), "c");

			var addExpr = Expression.Add(a, b);
			Add = Expression.Lambda<Func<T, T, T>>(addExpr, a, b).Compile();

			var greateExpr = Expression.GreaterThan(a, b);
			IsGreater = Expression.Lambda<Func<T, T, bool>>(greateExpr, a, b).Compile();
			
			var lessExpr = Expression.LessThan(a, b);
			IsLess = Expression.Lambda<Func<T, T, bool>>(lessExpr, a, b).Compile();

			// AddFloat converts to float, adds c and converts back to T; for int T, 3 + 0.6f gives
			// 3.6f, which the conversion truncates to 3.
			Expression expr = Expression.Convert(a, typeof(float));
			expr = Expression.Add(expr, c);
			expr = Expression.Convert(expr, typeof(T));
			AddFloat = Expression.Lambda<Func<T, float, T>>(expr, a, c).Compile();
		}
		
		public static Func<T, T, T> Add { get; private set; }

		public static Func<T, T, bool> IsGreater { get; private set; }
		
		public static Func<T, T, bool> IsLess { get; private set; }

		public static Func<T, float, T> AddFloat { get; private set; }

		/// <summary>
		/// Max is applied before min, so when min exceeds max the result is min; e.g. Clamp(10, 2,
		/// 5) gives 5. A null bound leaves that side open.
		/// </summary>
		public static T Clamp(T value, T? min, T? max)
		{
			if (max != null)
			{
				value = IsGreater(value, max.Value) ? max.Value : value;
			}
			if (min != null)
			{
				value = IsLess(value, min.Value) ? min.Value : value;
			}
			return value;
		}
	}
}
