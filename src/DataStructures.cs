using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;

/// <example>
/// Оптимизированная реализация очереди без блокировок, Множественный вставляющий, Множественный извлекающий.
/// </example>
#region class SingleLinkNode
internal class SingleLinkNode<T>
	{
		public SingleLinkNode<T> Next;
		public T Item;
	}
#endregion
#region class LockfreeQueue
/// <typeparam name="T">
/// Предварительное условие T является ссылочным типом.
/// </typeparam>
public class LockfreeQueue<T> :IEnumerable<T>
	{
		/// <summary>
		/// _head always points at a dummy node whose Item is not a queued value; the first queued
		/// item is _head.Next. When the queue is empty _head and _tail are the same node.
		/// </summary>
		private SingleLinkNode<T> _head;
		private SingleLinkNode<T> _tail;
		private int _count;
		#region public LockfreeQueue()
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LockfreeQueue()
		{
			// The queue starts with one dummy node shared by head and tail, so Enqueue and
			// TryDequeue never meet a null _head or _tail.
			_head = new SingleLinkNode<T>();
			_tail = _head;
		}
		#endregion
		#region public int Count
		public int Count
		{
			// The count is changed separately from the links, so under concurrent use it can
			// briefly differ from the number of linked items.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Thread.VolatileRead(ref _count); }
		}
		#endregion
		#region public void Enqueue(T item)
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Enqueue(T item)
		{
			SingleLinkNode<T> oldTail = null;
			SingleLinkNode<T> oldTailNext;
			
			// Создать новый node, который будет вставлен в конце очереди.
			SingleLinkNode<T> newNode = new SingleLinkNode<T>();
			newNode.Item = item;

			bool newNodeWasAdded = false;
			while (!newNodeWasAdded)
			{
				// Прочитать хвост.
				oldTail = _tail;
				// Next is read before _tail is checked again so that oldTail and oldTailNext
				// belong to the same moment; if _tail moved in between, the loop starts over.
				oldTailNext = oldTail.Next;

				// When the tail lags behind a node another thread has linked, this thread moves it
				// forward itself, so no enqueuer has to wait for another.
				if (_tail == oldTail)
				{
					// Проверьте, что хвост все ещё последний node.
					if (oldTailNext == null)
					{
						// Попробуйте связать node со следующим node.
						newNodeWasAdded =
							(Interlocked.CompareExchange(ref _tail.Next, newNode, null) == null);
					}
					else
					{
						// Указатель хвоста не указывается на последний node.
						// Попробуйте продвинуть указатель хвоста.
						Interlocked.CompareExchange(ref _tail, oldTailNext, oldTail);
					}
				}
			}

			// Попробуйте продвинуть указатель хвоста. Слабое условие гонки: Другой поток мог
			// уже вставить новый node и продвинуть указатель хвоста. 
			Interlocked.CompareExchange(ref _tail, newNode, oldTail);

			// The count rises only after the node is linked, so Count can lag behind, and a
			// dequeuer may take the item before it is counted.
			Interlocked.Increment(ref _count);
		}
		#endregion
		#region public T TryDequeue()
		[MethodImpl(MethodImplOptions.NoInlining)]
		public T TryDequeue()
		{
			T result;
			// The success flag is dropped: on an empty queue this returns default(T), which a
			// caller cannot tell apart from a stored default value.
			TryDequeue(out result);
			
			return result;
		}
		#endregion
		#region public bool TryDequeue(out T item)
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool TryDequeue(out T item)
		{
			item = default(T);
			SingleLinkNode<T> oldHead = null;

			bool haveAdvancedHead = false;
			while(!haveAdvancedHead)
			{
				oldHead = _head;
				SingleLinkNode<T> oldTail =_tail;
				// The item is read from oldHeadNext before the head CAS; once that CAS succeeds,
				// the node becomes the new dummy.
				SingleLinkNode<T> oldHeadNext = oldHead.Next;

				// 1.读取当前头，尾，并且headNext 是为了快照同时操作。
				// 2.不得变化已发布的值.
				if (oldHead == _head)
				{
					// 这很重要是明确地检查空队列。
					// 1.在这种情况下，head，tail，headNext 落在同一个node。
					// 2.如果head，tail，inconsistent-headNext 落在同一node, 继续进行
					//从1. 或者2. 情形尝试访问该节点将被输出。
					if (oldHead == oldTail)
					{
						// 队列为空。
						if (oldHeadNext == null)
						{
							// item stays default(T) when the queue is empty.
							return false;
						}

						// tail落在另一个线程刚排在队列当中的节点上。
						// tail落后于线程正要超出节点之前移动它。
						// 两种情况，如果移动tail失败没有什么需要做，再次尝试读取则可能性较高。
						Interlocked.CompareExchange(ref _tail, oldHeadNext, oldTail);
					}
					else
					{
						// head线程在读的metadata时不能改变线程itemValue
						// 在这之前(因为可能head已经在进行或已经被重设了)
						item = oldHeadNext.Item;

						// 将head从X转换为头node;如果失败则保证另一个线程已经做到。前发行item
						haveAdvancedHead = (Interlocked.CompareExchange(ref _head, oldHeadNext, oldHead) == oldHead);
					}
				}
			}

			Interlocked.Decrement(ref _count);
			return true;
		}
		#endregion
		#region public T Dequeue()
		[MethodImpl(MethodImplOptions.NoInlining)]
		public T Dequeue()
		{
			T result;
			// Same as TryDequeue(): an empty queue yields default(T) rather than an exception.
			TryDequeue(out result);
			
			return result;
		}
		#endregion
		#region public IEnumerator<T> GetEnumerator()
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerator<T> GetEnumerator()
		{
			SingleLinkNode<T> currentNode = _head.Next;
			
			while(currentNode != null)
			{
				// Enumeration stops at the first node holding null, so a null item and everything
				// queued after it are not yielded. The walk follows live links and is not a
				// snapshot.
				if (currentNode.Item == null)
					yield break;

				yield return currentNode.Item;

				currentNode = currentNode.Next;
			}
		}
		#endregion
		#region System.Collections.IEnumerator IEnumerable.GetEnumerator()
		[MethodImpl(MethodImplOptions.NoInlining)]
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		#endregion
		#region public void Clear()
		/// <summary>
		/// Метод очистки очереди.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Clear() {
			SingleLinkNode<T> oldHead = null;
			SingleLinkNode<T> ptr = _head;
			while(ptr != null ) {
				oldHead = ptr;
				// Next is saved before the node is unlinked, otherwise the walk would lose the
				// rest of the chain.
				ptr = ptr.Next;

				oldHead.Item = default(T);
				oldHead.Next = null;
			}

			// Resets to the same single-dummy state the constructor creates.
			_head = new SingleLinkNode<T>();
			_tail = _head;
			_count = 0;
		}
		#endregion
	}
#endregion
