/*
 * Connects .NET event handlers to a COM connection point obtained from the object given to the
 * constructor. Each handler added gets its own _IPlayerEvents_SinkHelper, which is advised on the
 * connection point; the returned cookie and the handler are stored on that sink, and the sink is
 * kept in a shared list. The first add looks up the connection point and creates the list.
 * Removing the last sink, Dispose, or the finalizer unadvises the sinks and releases the
 * connection point, so a later add looks it up again. Every change to the shared fields happens
 * under lock(this).
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace APlayer3Lib;

/// <summary>
/// Implements the _IPlayerEvents_Event interface.
/// </summary>
internal sealed partial class _IPlayerEvents_EventProvider :
  _IPlayerEvents_Event, IDisposable
{
  /// <summary>
  /// Held as object and cast at each use; the cast throws InvalidCastException if obj does not
  /// implement IConnectionPointContainer.
  /// </summary>
  private object m_ConnectionPointContainer;
  /// <summary>
  /// Sinks currently advised, one per added handler; null until the first add and again after the
  /// last sink is removed or after release.
  /// </summary>
  private object m_EventSinkList;
  /// <summary>
  /// A null value marks "not connected" and makes the next add call InvalidateConnectionPoint.
  /// </summary>
  private object m_ConnectionPoint;

  public _IPlayerEvents_EventProvider(object obj)
  {
    m_ConnectionPointContainer = (IConnectionPointContainer)obj;
  }

  /// <summary>
  /// Unadvises every sink and releases the connection point, then suppresses finalization because
  /// that cleanup is already done.
  /// </summary>
  public void Dispose()
  {
    ReleaseConnectionPoint();
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Runs the same release as Dispose when the provider is collected without being disposed.
  /// </summary>
  ~_IPlayerEvents_EventProvider()
  {
    ReleaseConnectionPoint();
  }

  /// <summary>
  /// Looks up the connection point for the interface ID built from the byte array and replaces the
  /// sink list with a new empty one. It is called only while m_ConnectionPoint is null, so no
  /// advised sinks are lost when the list is replaced.
  /// </summary>
  private void InvalidateConnectionPoint()
  {
    IConnectionPoint cp = null;
    var guid = new Guid(new byte[]
    {
      0x9C, 0x46, 0xD6, 0x31, 0xA7, 0x1D, 0xC0, 0x47
      , 0x91, 0xF9, 0x38, 0xF0, 0xC3, 0x9F, 0x9B, 0x89
    });
    ((IConnectionPointContainer)m_ConnectionPointContainer).FindConnectionPoint(ref guid, out cp);
    m_ConnectionPoint = cp;
    m_EventSinkList = new ArrayList();
  }

  public event _IPlayerEvents_OnMessageEventHandler OnMessage
  {
    add
    {
      lock (this)
      {
        _IPlayerEvents_SinkHelper sink;
        int cookie;
        // Connects lazily, so no connection point is held until a handler is subscribed.
        if (m_ConnectionPoint == null)
        {
          InvalidateConnectionPoint();
        }
        // Each subscription gets a separate sink, even for a delegate already added; adding the
        // same handler twice advises two sinks, and each remove detaches one of them.
        sink = new _IPlayerEvents_SinkHelper();
        cookie = 0;
        ((IConnectionPoint)m_ConnectionPoint).Advise(sink, out cookie);
        // The cookie identifies this sink's advise, and remove and ReleaseConnectionPoint need it
        // to unadvise exactly this sink.
        sink.m_dwCookie = cookie;
        sink.m_OnMessageDelegate = value;
        ((ArrayList)m_EventSinkList).Add(sink);
      }
    }
    remove
    {
      lock (this)
      {
        // A null list means nothing is subscribed, so the removal does nothing.
        if (m_EventSinkList != null)
        {
          var numSinks = ((ArrayList)m_EventSinkList).Count;
          var i = 0;
          while (i < numSinks)
          {
            var sink = (APlayer3Lib._IPlayerEvents_SinkHelper)((ArrayList)
            m_EventSinkList)[i];
            // Sinks created for other events have this field null and are skipped.
            if (sink.m_OnMessageDelegate != null)
            {
              // Only the first matching sink is removed; if no sink matches, the loop ends without
              // any change.
              if (sink.m_OnMessageDelegate == value)
              {
                ((ArrayList)m_EventSinkList).RemoveAt(i);
                ((IConnectionPoint)m_ConnectionPoint).Unadvise(
                sink.m_dwCookie
                );
                // numSinks is the count before RemoveAt, so a value of 1 means the list is now
                // empty. For example, with handlers A and B, removing B leaves [sA] and keeps the
                // connection point; removing A then gives numSinks 1, so the connection point is
                // released and the next add connects again.
                if (numSinks <= 1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint = null;
                  m_EventSinkList = null;
                }
                // Returning here keeps the loop from reading past the shrunken list with the old
                // numSinks.
                return;
              }
            }
            i++;
          }
        }
      }
    }
  }

  /// <summary>
  /// Same scheme as OnMessage, keyed on m_OnStateChangedDelegate.
  /// </summary>
  public event _IPlayerEvents_OnStateChangedEventHandler OnStateChanged
  {
    add
    {
      lock (this)
      {
        _IPlayerEvents_SinkHelper sink;
        int cookie;
        if (m_ConnectionPoint == null)
        {
          InvalidateConnectionPoint();
        }
        // Only the state-changed field is set, so the other event removers skip this sink.
        sink = new _IPlayerEvents_SinkHelper();
        cookie = 0;
        ((IConnectionPoint)m_ConnectionPoint).Advise(sink, out cookie);
        sink.m_dwCookie = cookie;
        sink.m_OnStateChangedDelegate = value;
        ((ArrayList)m_EventSinkList).Add(sink);
      }
    }
    remove
    {
      lock (this)
      {
        if (m_EventSinkList != null)
        {
          var numSinks = ((ArrayList)m_EventSinkList).Count;
          var i = 0;
          while (i < numSinks)
          {
            var sink = (APlayer3Lib._IPlayerEvents_SinkHelper)((ArrayList)
            m_EventSinkList)[i];
            if (sink.m_OnStateChangedDelegate != null)
            {
              if (sink.m_OnStateChangedDelegate == value)
              {
                ((ArrayList)m_EventSinkList).RemoveAt(i);
                ((IConnectionPoint)m_ConnectionPoint).Unadvise(
                sink.m_dwCookie
                );
                // The connection point is released only when this sink was the last one for any
                // event, not just for OnStateChanged.
                if (numSinks <= 1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint = null;
                  m_EventSinkList = null;
                }
                return;
              }
            }
            i++;
          }
        }
      }
    }
  }

  /// <summary>
  /// Same scheme, written with var declarations.
  /// </summary>
  public event _IPlayerEvents_OnOpenSucceededEventHandler OnOpenSucceeded
  {
    add
    {
      lock (this)
      {
        if (m_ConnectionPoint == null)
        {
          InvalidateConnectionPoint();
        }
        var sink = new _IPlayerEvents_SinkHelper();
        var cookie = 0;
        ((IConnectionPoint)m_ConnectionPoint).Advise(sink, out cookie);
        sink.m_dwCookie = cookie;
        sink.m_OnOpenSucceededDelegate = value;
        ((ArrayList)m_EventSinkList).Add(sink);
      }
    }
    remove
    {
      lock (this)
      {
        if (m_EventSinkList != null)
        {
          var numSinks = ((ArrayList)m_EventSinkList).Count;
          var i = 0;
          // Exits through the index check at the top, which behaves like the while condition in
          // the other removers.
          while (true)
          {
            if (i >= numSinks)
              return;
            var sink = (APlayer3Lib._IPlayerEvents_SinkHelper)((ArrayList)
            m_EventSinkList)[i];
            if (sink.m_OnOpenSucceededDelegate != null)
            {
              if (sink.m_OnOpenSucceededDelegate == value)
              {
                ((ArrayList)m_EventSinkList).RemoveAt(i);
                ((IConnectionPoint)m_ConnectionPoint).Unadvise(
                sink.m_dwCookie
                );
                if (numSinks <= 1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint = null;
                  m_EventSinkList = null;
                }
                return;
              }
            }
            i++;
          }
        }
      }
    }
  }

  /// <summary>
  /// Same add and remove scheme, keyed on m_OnSeekCompletedDelegate.
  /// </summary>
  public event _IPlayerEvents_OnSeekCompletedEventHandler OnSeekCompleted
  {
    add
    {
      lock (this)
      {
        _IPlayerEvents_SinkHelper sink;
        int cookie;
        if (m_ConnectionPoint == null)
        {
          InvalidateConnectionPoint();
        }
        sink = new _IPlayerEvents_SinkHelper();
        cookie = 0;
        ((IConnectionPoint)m_ConnectionPoint).Advise(sink, out cookie);
        sink.m_dwCookie = cookie;
        sink.m_OnSeekCompletedDelegate = value;
        ((ArrayList)m_EventSinkList).Add(sink);
      }
    }
    remove
    {
      lock (this)
      {
        if (m_EventSinkList != null)
        {
          var numSinks = ((ArrayList)m_EventSinkList).Count;
          var i = 0;
          while (i < numSinks)
          {
            var sink = (APlayer3Lib._IPlayerEvents_SinkHelper)((ArrayList)
            m_EventSinkList)[i];
            if (sink.m_OnSeekCompletedDelegate != null)
            {
              if (sink.m_OnSeekCompletedDelegate == value)
              {
                ((ArrayList)m_EventSinkList).RemoveAt(i);
                ((IConnectionPoint)m_ConnectionPoint).Unadvise(
                sink.m_dwCookie
                );
                // Sinks for other events also count toward numSinks, so this branch is not taken
                // while they remain.
                if (numSinks <= 1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint = null;
                  m_EventSinkList = null;
                }
                return;
              }
            }
            i++;
          }
        }
      }
    }
  }

  /// <summary>
  /// Same scheme, keyed on m_OnBufferDelegate.
  /// </summary>
  public event _IPlayerEvents_OnBufferEventHandler OnBuffer
  {
    add
    {
      lock (this)
      {
        _IPlayerEvents_SinkHelper sink;
        int cookie;
        if (m_ConnectionPoint == null)
        {
          InvalidateConnectionPoint();
        }
        sink = new _IPlayerEvents_SinkHelper();
        cookie = 0;
        ((IConnectionPoint)m_ConnectionPoint).Advise(sink, out cookie);
        sink.m_dwCookie = cookie;
        sink.m_OnBufferDelegate = value;
        ((ArrayList)m_EventSinkList).Add(sink);
      }
    }
    remove
    {
      lock (this)
      {
        if (m_EventSinkList != null)
        {
          var numSinks = ((ArrayList)m_EventSinkList).Count;
          var i = 0;
          while (i < numSinks)
          {
            var sink = (APlayer3Lib._IPlayerEvents_SinkHelper)((ArrayList)
            m_EventSinkList)[i];
            if (sink.m_OnBufferDelegate != null)
            {
              // Delegate equality compares target and method, so a new delegate built from the
              // same method and instance still matches.
              if (sink.m_OnBufferDelegate == value)
              {
                ((ArrayList)m_EventSinkList).RemoveAt(i);
                ((IConnectionPoint)m_ConnectionPoint).Unadvise(
                sink.m_dwCookie
                );
                if (numSinks <= 1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint = null;
                  m_EventSinkList = null;
                }
                return;
              }
            }
            i++;
          }
        }
      }
    }
  }

  /// <summary>
  /// Same scheme, keyed on m_OnVideoSizeChangedDelegate.
  /// </summary>
  public event _IPlayerEvents_OnVideoSizeChangedEventHandler OnVideoSizeChanged
  {
    add
    {
      lock (this)
      {
        _IPlayerEvents_SinkHelper sink;
        int cookie;
        if (m_ConnectionPoint == null)
        {
          InvalidateConnectionPoint();
        }
        sink = new _IPlayerEvents_SinkHelper();
        cookie = 0;
        ((IConnectionPoint)m_ConnectionPoint).Advise(sink, out cookie);
        sink.m_dwCookie = cookie;
        sink.m_OnVideoSizeChangedDelegate = value;
        ((ArrayList)m_EventSinkList).Add(sink);
      }
    }
    remove
    {
      lock (this)
      {
        if (m_EventSinkList != null)
        {
          var numSinks = ((ArrayList)m_EventSinkList).Count;
          var i = 0;
          while (i < numSinks)
          {
            var sink = (APlayer3Lib._IPlayerEvents_SinkHelper)((ArrayList)
            m_EventSinkList)[i];
            if (sink.m_OnVideoSizeChangedDelegate != null)
            {
              if (sink.m_OnVideoSizeChangedDelegate == value)
              {
                ((ArrayList)m_EventSinkList).RemoveAt(i);
                ((IConnectionPoint)m_ConnectionPoint).Unadvise(
                sink.m_dwCookie
                );
                if (numSinks <= 1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint = null;
                  m_EventSinkList = null;
                }
                return;
              }
            }
            i++;
          }
        }
      }
    }
  }

  /// <summary>
  /// Same scheme, keyed on m_OnDownloadCodecDelegate.
  /// </summary>
  public event _IPlayerEvents_OnDownloadCodecEventHandler OnDownloadCodec
  {
    add
    {
      lock (this)
      {
        _IPlayerEvents_SinkHelper sink;
        int cookie;
        if (m_ConnectionPoint == null)
        {
          InvalidateConnectionPoint();
        }
        sink = new _IPlayerEvents_SinkHelper();
        cookie = 0;
        ((IConnectionPoint)m_ConnectionPoint).Advise(sink, out cookie);
        sink.m_dwCookie = cookie;
        sink.m_OnDownloadCodecDelegate = value;
        ((ArrayList)m_EventSinkList).Add(sink);
      }
    }
    remove
    {
      lock (this)
      {
        if (m_EventSinkList != null)
        {
          var numSinks = ((ArrayList)m_EventSinkList).Count;
          var i = 0;
          while (true)
          {
            if (i >= numSinks)
              return;
            var sink = (APlayer3Lib._IPlayerEvents_SinkHelper)((ArrayList)
            m_EventSinkList)[i];
            if (sink.m_OnDownloadCodecDelegate != null)
            {
              if (sink.m_OnDownloadCodecDelegate == value)
              {
                ((ArrayList)m_EventSinkList).RemoveAt(i);
                ((IConnectionPoint)m_ConnectionPoint).Unadvise(
                sink.m_dwCookie
                );
                if (numSinks <= 1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint = null;
                  m_EventSinkList = null;
                }
                return;
              }
            }
            i++;
          }
        }
      }
    }
  }

  /// <summary>
  /// Same scheme, keyed on m_OnEventDelegate.
  /// </summary>
  public event _IPlayerEvents_OnEventEventHandler OnEvent
  {
    add
    {
      lock (this)
      {
        _IPlayerEvents_SinkHelper sink;
        int cookie;
        if (m_ConnectionPoint == null)
        {
          InvalidateConnectionPoint();
        }
        sink = new _IPlayerEvents_SinkHelper();
        cookie = 0;
        ((IConnectionPoint)m_ConnectionPoint).Advise(sink, out cookie);
        sink.m_dwCookie = cookie;
        sink.m_OnEventDelegate = value;
        ((ArrayList)m_EventSinkList).Add(sink);
      }
    }
    remove
    {
      lock (this)
      {
        if (m_EventSinkList != null)
        {
          var numSinks = ((ArrayList)m_EventSinkList).Count;
          var i = 0;
          while (i < numSinks)
          {
            var sink = (APlayer3Lib._IPlayerEvents_SinkHelper)((ArrayList)
            m_EventSinkList)[i];
            if (sink.m_OnEventDelegate != null)
            {
              if (sink.m_OnEventDelegate == value)
              {
                ((ArrayList)m_EventSinkList).RemoveAt(i);
                ((IConnectionPoint)m_ConnectionPoint).Unadvise(
                sink.m_dwCookie
                );
                if (numSinks <= 1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
                  m_ConnectionPoint = null;
                  m_EventSinkList = null;
                }
                return;
              }
            }
            i++;
          }
        }
      }
    }
  }

  /// <summary>
  /// Shared by Dispose and the finalizer. The null check makes a second call, or a call after the
  /// last handler was removed, do nothing.
  /// </summary>
  private void ReleaseConnectionPoint()
  {
    lock (this)
    {
      if (m_ConnectionPoint != null)
      {
        // The list is non-null whenever m_ConnectionPoint is set, because both are assigned
        // together in InvalidateConnectionPoint and cleared together.
        foreach (_IPlayerEvents_SinkHelper sink in (ArrayList)m_EventSinkList)
        {
          ((IConnectionPoint)m_ConnectionPoint).Unadvise(sink.m_dwCookie);
        }
        // The fields are cleared after release so a later add starts a fresh connection instead of
        // using the released one.
        Marshal.ReleaseComObject(m_ConnectionPoint);
        m_ConnectionPoint = null;
        m_EventSinkList = null;
      }
    }
  }
}
