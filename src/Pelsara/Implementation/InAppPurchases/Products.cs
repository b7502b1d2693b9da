/*
 * Enumerations for in-app products: payment type, ownership status, consumability, product
 * identifiers and shop category.
 */
namespace Pelsara.Implementation.InAppPurchases {
	public enum PaymentTypes {
		Money, Credits
	}

    namespace Products {
		public enum ProductStatus {
			Unobtained, 
			GrantedByDefault,
			BoughtWithMoney,
			BoughtWithCredits
		}

		public enum ConsumableType {
			NonConsumable, Consumable
		}

		/// <summary>
		/// Members are numbered from 0 in order, so Free is 5 and extra_ship_07 is 12. Inserting a
		/// member in the middle shifts every later value.
		/// </summary>
		public enum ProductID {
			extra_ship_01 = 0,
			extra_ship_02,
			extra_ship_03,
			starter_pack,
			coin_doubler,
			Free,
			extra_ship_04,
			extra_ship_05,
			coin_pack_01,
			coin_pack_02,
			coin_pack_03,
			extra_ship_06,
			extra_ship_07
		}

		public enum ShopCategory {
			None,
			Ships,
			Coins
		}
    }
}
