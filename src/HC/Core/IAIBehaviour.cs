/*
 * Contract for objects whose AI is set up by calling InitializeAI.
 */
using UnityEngine;

namespace HC.Core
{
    public interface IAIBehaviour
    {
        void InitializeAI();
    }
}
