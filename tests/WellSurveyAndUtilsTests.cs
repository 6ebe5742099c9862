/*
 * A survey clone must keep the same points address after the original is disposed. A filter set
 * after prevention must not come back from Reset. GarbageManager must run Dispose on a thread
 * other than the caller's.
 */
using System;
using System.Threading;
using Xunit;

public unsafe class WellSurveyAndUtilsTests
{
	[Fact]
	public void SurveyCloneHoldsTheSamePointsAndDisposeLetsGo()
	{
		// Only the address of this uninitialised local is used, and it is compared, never read.
		CGGXSurveyPts points;
		double inclination = 1.5, azimuth = 90.0;
		CyriBex.ManagedWellSurvey survey = new CyriBex.ManagedWellSurvey();
		survey.SetSurveyPts(&points);
		survey.SetSurveySet(&inclination, &azimuth);
		CyriBex.ManagedWellSurvey clone = (CyriBex.ManagedWellSurvey)survey.Clone();
		Assert.NotSame(survey, clone);
		Assert.True(clone.GetSurveyPts() == &points);
		survey.Dispose();
		// The disposed original reports null while the clone still reports the same address.
		Assert.True(survey.GetSurveyPts() == null);
		Assert.True(clone.GetSurveyPts() == &points);
	}

	[Fact]
	public void ExceptionFilterIsHeldUntilPrevented()
	{
		// 0x10 is a marker address that is only compared, never called.
		CyriBex.ManagedUtils.SetUnhandledExceptionFilter(new CyriBex.TopLevelExceptionFilter((void*)0x10));
		Assert.True(CyriBex.ManagedUtils.ResetUnhandledExceptionFilter().GetFilter() == (void*)0x10);
		Assert.True(CyriBex.ManagedUtils.PreventSetUnhandledExceptionFilter());
		CyriBex.ManagedUtils.SetUnhandledExceptionFilter(new CyriBex.TopLevelExceptionFilter((void*)0x20));
		Assert.True(CyriBex.ManagedUtils.ResetUnhandledExceptionFilter().GetFilter() == null);
	}

	private class Disposable : IDisposable
	{
		public int ThreadId;
		public ManualResetEventSlim Disposed = new ManualResetEventSlim();

		public void Dispose()
		{
			// The thread id is recorded inside Dispose so the test can compare it with its own.
			ThreadId = Environment.CurrentManagedThreadId;
			Disposed.Set();
		}
	}

	[Fact]
	public void GarbageManagerDisposesOnAnotherThread()
	{
		Disposable obj = new Disposable();
		ClassLib.GarbageManager.Register(obj);
		// Waits at most ten seconds, so a Dispose that never runs fails the test instead of
		// hanging it.
		Assert.True(obj.Disposed.Wait(10000));
		Assert.NotEqual(Environment.CurrentManagedThreadId, obj.ThreadId);
	}
}
