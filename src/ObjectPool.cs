/*
 * Keeps idle objects in a FIFO queue for reuse. Dequeue hands out a stored object or, when the
 * queue is empty, a new one from the create function, and Enqueue stores returned objects up to
 * the limit. Init must run first, because the other members use the queue it allocates.
 */
using System.Collections;
using System.Collections.Generic;
using System;

public class ObjectPool<T>{
    private Queue<T> m_objs;
    private int m_max;
    private Func<T> m_createFunc;
    private Action<T> m_onDequeue;
    private Action<T> m_onEnqueue;
    private Action<T> m_onDestroy;

    /// <summary>
    /// max caps how many idle objects are held; with max 0, every returned object goes to
    /// onDestroy.
    /// </summary>
    public void Init(int max, Func<T> create, Action<T> onDequeue, Action<T> onEnqueue, Action<T> onDestroy = null)
    {
        m_objs = new Queue<T>();
        m_max = max;
        m_createFunc = create;
        m_onDequeue = onDequeue;
        m_onEnqueue = onEnqueue;
        m_onDestroy = onDestroy;
    }

    public T Dequeue()
    {
        if (m_objs.Count >0)
        {
            // Reused objects pass through m_onDequeue, as newly created ones do.
            T reused = m_objs.Dequeue();
            m_onDequeue?.Invoke(reused);
            return reused;
        }
        if (m_createFunc == null)
        {
            return default(T);
        }

        T obj = m_createFunc();
        m_onDequeue?.Invoke(obj);
        return obj;
    }

    public void Enqueue(T obj)
    {
        if (obj == null)
        {
            return;
        }
        // Contains scans the whole queue, so returning the same object twice stores it only once.
        if (m_objs.Contains(obj))
        {
            return;
        }
        // When the pool is full, the object is given to m_onDestroy instead of being stored.
        if (m_objs.Count >=m_max)
        {
            m_onDestroy?.Invoke(obj);
            return;
        }
        m_onEnqueue?.Invoke(obj);
        m_objs.Enqueue(obj);
    }
}
