/*
 * Holds an integer balance in an ObscuredInt and notifies listeners with the new amount after each
 * change. The value is mirrored into a plain serialized int only around Unity serialization. Every
 * change goes through ChangeAmountBy or ResetAmount, and both dispatch the event.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace Pelsara.Galaga.Metagame.Currency
{
   [Serializable]
   public class Currency : ISerializationCallbackReceiver
   {
      [Serializable]
      public delegate void CurrencyChangedDelegate(int newAmount);

      /// <summary>
      /// Plain copy of the balance that Unity serializes. It is written only in OnBeforeSerialize
      /// and read back only in OnAfterDeserialize.
      /// </summary>
      [SerializeField]
      private int amount;

      private ObscuredInt obscuredAmount;
      private CurrencyChangedDelegate onCurrencyChanged;

      public event CurrencyChangedDelegate OnCurrencyChanged
      {
         add { onCurrencyChanged += value; }
         remove { onCurrencyChanged -= value; }
      }

      public int Amount
      {
         get { return (int)obscuredAmount; }
      }

      private void DispatchCurrencyChanged()
      {
         if (onCurrencyChanged != null)
            onCurrencyChanged((int)obscuredAmount);
      }

      public void ResetAmount()
      {
         obscuredAmount = 0;
         DispatchCurrencyChanged();
      }

      public bool HasAmount(int amount)
      {
         return (int)obscuredAmount >= amount;
      }

      public void AddAmount(int amount)
      {
         ChangeAmountBy(amount);
      }

      public void RemoveAmount(int amount)
      {
         // No lower bound is applied, so removing 5 from 3 leaves -2. HasAmount is a separate
         // check.
         ChangeAmountBy(-amount);
      }
      
      private void ChangeAmountBy(int amount)
      {
         obscuredAmount = (int)obscuredAmount + amount;
         DispatchCurrencyChanged();
      }

      public void OnBeforeSerialize()
      {
         amount = obscuredAmount; ;
      }

      public void OnAfterDeserialize()
      {
         obscuredAmount = amount;
      }
   }
}
