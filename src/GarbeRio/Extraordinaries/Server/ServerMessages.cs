/*
 * Defines the payload types and the request and reply classes that the client and server exchange
 * for player setup, ranking, decks, the store, vouchers, experience, leaderboards and in-match
 * abilities. Classes that derive from ToServerMessage carry a session id. Classes that derive from
 * ReplyMessage carry an error string. The two ability messages derive from ToOpponentMessage.
 * Every class has only public fields and a public parameterless constructor, explicit or implicit,
 * which is the shape XmlSerializer needs when MessageSerializer and MessageDeserializer convert a
 * message to and from "TypeName&xml" text. Nested payloads such as DeckData, CardCountData and
 * CardData are serialized as child elements of the message that holds them.
 */
using System;
using System.Collections.Generic;
using GenericServer;

namespace GarbeRio.Extraordinaries.Server
{
    /// <summary>
    /// Pairs a card's id with its cardClass; the two-argument constructor takes id before
    /// cardClass, and both are int, so swapped arguments still compile.
    /// </summary>
    [Serializable]
    public class CardData
    {
        public int id;
        public int cardClass;
        public CardData() { }
        public CardData(int id, int cardClass)
        {
            this.id = id;
            this.cardClass = cardClass;
        }
    }

    /// <summary>
    /// Grid position sent inside ActivateAbilityTargetNodeMessage; x and y have no range check
    /// here, so any int, negative included, is serialized as given.
    /// </summary>
    [Serializable]
    public class CoordinateData
    {
        public int x, y;
        public CoordinateData() { }
        public CoordinateData(int x, int y)
        { this.x = x; this.y = y; }
    }

    /// <summary>
    /// Pairs a cardClass with a copy count; DeckData.cards and the cardPool lists in several
    /// replies are built from these, and a zero count or a repeated cardClass passes through
    /// unchanged.
    /// </summary>
    [Serializable]
    public class CardCountData
    {
        public int cardClass;
        public int count;

        public CardCountData()
        {

        }

        public CardCountData(int cardClass, int count)
        {
            this.cardClass = cardClass;
            this.count = count;
        }
    }

    /// <summary>
    /// Describes a saved deck; the five-argument constructor stores the caller's cards list itself
    /// rather than a copy, so later edits to that list show up in the deck.
    /// </summary>
    [Serializable]
    public class DeckData
    {
        public int deckId;
        public int saveSlot;
        public int heroId;
        public List<CardCountData> cards;
        public DateTime lastEdited;
        
        public DeckData() 
        { 
        }

        /// <summary>
        /// Parameter order is deckId, saveSlot, heroId, cards, lastEdited; the first three are all
        /// int, so a call with them swapped still compiles.
        /// </summary>
        public DeckData(int deckId, int saveSlot, int heroId, List<CardCountData> cards, DateTime lastEdited)
        {
            this.deckId = deckId;
            this.saveSlot = saveSlot;
            this.cards = cards;
            this.heroId = heroId;
            this.lastEdited = lastEdited;
        }
    }

    /// <summary>
    /// One leaderboard row; rating is a double here, while InitPlayerData and GetRankReply hold
    /// rating as int, so moving a value between them needs an explicit conversion.
    /// </summary>
    [Serializable]
    public class LeaderboardPlayerData
    {
        public int rank;
        public string name;
        public double rating;
        
        public LeaderboardPlayerData() 
        { 
        }
        
        public LeaderboardPlayerData(int rank, string name, double rating)
        { 
            this.rank = rank;
            this.name = name;
            this.rating = rating;
        }
    }

    [Serializable]
    public class InitPlayerMessage : ToServerMessage
    {
        public InitPlayerMessage() : base() {}
        public InitPlayerMessage(int sessionIdP) : base(sessionIdP) { }
    }

    /// <summary>
    /// Carries one InitPlayerData per player in playerData, plus myPlayerId, a random seed and the
    /// board layout as a string; the four rating and rank change values also appear per player
    /// inside InitPlayerData.
    /// </summary>
    [Serializable]
    public class InitPlayerReply : ReplyMessage
    {
        public InitPlayerData[] playerData;
        public int myPlayerId;
        public int randomSeed;
		public string boardLayout;
        public int ratingChangeIfLost;
        public int ratingChangeIfWon;
        public int rankChangeIfLost;
        public int rankChangeIfWon;

        public InitPlayerReply() { }
    }

    /// <summary>
    /// Every field except name is a value type, so an instance built with the parameterless
    /// constructor has all numbers at zero and name null until they are assigned.
    /// </summary>
    [Serializable]
    public class InitPlayerData
    {
        public string name;
        public int heroClass;
        public int deckSize;
		public int level;
        public int wins;
        public int losses;
        public int rating;
        public int ratingChangeIfWon;
        public int ratingChangeIfLost;
        public int rank;
        public int rankChangeIfWon;
        public int rankChangeIfLost;
        public InitPlayerData() { }
    }

    [Serializable]
    public class GetRankMessage : ToServerMessage
    {
        public GetRankMessage() : base() {}
        public GetRankMessage(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class GetRankReply : ReplyMessage
    {        
        public int rank;
        public int rating;
        public GetRankReply() { }
    }

    /// <summary>
    /// clientVersion is set by neither constructor, so a sender must assign it afterwards; left
    /// unset it is null and XmlSerializer writes no element for it.
    /// </summary>
    [Serializable]
    public class GetUserInfoAndCardsMessage : ToServerMessage
    {
        public string clientVersion;

        public GetUserInfoAndCardsMessage() : base() {}
        public GetUserInfoAndCardsMessage(int sessionIdP) : base(sessionIdP) { }        
    }

    /// <summary>
    /// Bundles the user record, the owned cards as CardCountData entries, the saved decks and a
    /// flag; UserInformation must itself be XML-serializable for this reply to serialize.
    /// </summary>
    [Serializable]
    public class GetUserInfoAndCardsReply : ReplyMessage
    {
        public UserInformation userInfo;
        public List<CardCountData> cardPool;
        public List<DeckData> deckList;
        public bool isDefaultDeckChosen;

        public GetUserInfoAndCardsReply() { }
    }

    [Serializable]
    public class CurrentHandMessage : ToServerMessage
    {
        public CurrentHandMessage() : base() { }
        public CurrentHandMessage(int sessionIdP) : base(sessionIdP) { }
    }

    /// <summary>
    /// Uses CardData rather than CardCountData, so each card is its own element with an id instead
    /// of being grouped by count.
    /// </summary>
    [Serializable]
    public class CurrentHandReply : ReplyMessage
    {
        public CardData[] cards;
        public CurrentHandReply() { }
    }

    [Serializable]
    public class GetDecksAndCardPoolMessage : ToServerMessage
    {
        public GetDecksAndCardPoolMessage() : base() { }
        public GetDecksAndCardPoolMessage(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class GetDecksAndCardPoolReply : ReplyMessage
    {
        public List<CardCountData> cardPool;
        public List<DeckData> decks;
        public GetDecksAndCardPoolReply() { }
    }

    [Serializable]
    public class StartedAIMatchMessage : ToServerMessage
    {
        public StartedAIMatchMessage() : base() { }
        public StartedAIMatchMessage(int sessionIdP) : base(sessionIdP) { }
    }

    /// <summary>
    /// Carries a single InitPlayerData, not the array that InitPlayerReply uses.
    /// </summary>
    [Serializable]
    public class StartedAIMatchReply : ReplyMessage
    {
		public InitPlayerData playerData;
		
        public StartedAIMatchReply() { }
    }
	
	/// <summary>
	/// winner is set only by assignment; neither constructor fills it.
	/// </summary>
	[Serializable]
    public class FinishedAIMatchMessage : ToServerMessage
    {
        public WinnerInfo winner;
    	
        public FinishedAIMatchMessage() { }
        public FinishedAIMatchMessage(int sessionIdP) : base(sessionIdP) { }
    }
	
	[Serializable]
    public class FinishedAIMatchReply : ReplyMessage
    {
        public FinishedAIMatchReply() { }
    }    

    [Serializable]
    public class RedeemVoucherMessage : ToServerMessage
    {
        public string voucher;

        public RedeemVoucherMessage() { }
        public RedeemVoucherMessage(int sessionIdP) : base(sessionIdP) { }
    }

    /// <summary>
    /// description and error_description are ordinary fields; getError returns only the inherited
    /// error, so MessageDeserializer.deserialize throws MessageErrorException for error but not for
    /// error_description.
    /// </summary>
    [Serializable]
    public class RedeemVoucherReply : ReplyMessage
    {
        public string description;
        public string error_description;

        public RedeemVoucherReply() { }
    }

    [Serializable]
    public class ChooseDefaultDeckMessage : ToServerMessage
    {
        public int heroId;
        public ChooseDefaultDeckMessage() : base() { }
        public ChooseDefaultDeckMessage(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class ChooseDefaultDeckReply : ReplyMessage
    {
        public DeckData deck;
        public List<CardCountData> cardPool;

        public ChooseDefaultDeckReply() { }
    }

    /// <summary>
    /// cardId is set by neither constructor and must be assigned before sending.
    /// </summary>
    [Serializable]
    public class ConvertToEliteMessage : ToServerMessage
    {
        public int cardId;

        public ConvertToEliteMessage() { }
        public ConvertToEliteMessage(int sessionIdP) : base(sessionIdP) { }
    }

    /// <summary>
    /// Has no fields of its own, so the only outcome it can report is through the inherited error
    /// string.
    /// </summary>
    [Serializable]
    public class ConvertToEliteReply : ReplyMessage
    {
        public ConvertToEliteReply() { }
    }

    [Serializable]
    public class GetWebStoreUrlMessage : ToServerMessage
    {
        public GetWebStoreUrlMessage() : base() { }
        public GetWebStoreUrlMessage(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class GetWebStoreUrlReply : ReplyMessage
    {
        public string url;

        public GetWebStoreUrlReply() : base() { }
    }

    /// <summary>
    /// platform is an int assigned after construction; PurchasedInfluenceMessage has a field of the
    /// same name and type.
    /// </summary>
    [Serializable]
    public class GetInfluenceProductsMessage : ToServerMessage
    {
        public int platform;
        public GetInfluenceProductsMessage() : base() { }
        public GetInfluenceProductsMessage(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class GetInfluenceProductsReply : ReplyMessage
    {
        public InfluenceProduct[] products;

        public GetInfluenceProductsReply() { }
    }

    /// <summary>
    /// price is decimal here, while BoosterProduct, DeckProduct, CardProduct and PlaysetProduct use
    /// int prices.
    /// </summary>
    [Serializable]
    public class InfluenceProduct
    {
        public int amount;
        public decimal price;
        public string additionalInfo;
        public string productID;

        public InfluenceProduct() { }

        public InfluenceProduct(int amount, decimal price, string additionalInfo, string productID)
        {
            this.amount = amount;
            this.price = price;
            this.additionalInfo = additionalInfo;
            this.productID = productID;
        }
    }

    [Serializable]
    public class GetBoosterProductsMessage : ToServerMessage
    {
        public GetBoosterProductsMessage() : base() { }
        public GetBoosterProductsMessage(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class GetBoosterProductsReply : ReplyMessage
    {
        public BoosterProduct[] products;

        public GetBoosterProductsReply() { }
    }
    /// <summary>
    /// The constructor takes price, rare, uncommon, common, name, alliance, eliteChanceNumerator,
    /// eliteChanceDenominator and productID in that order. This differs from the field order, and
    /// six of those parameters are int, so a misordered call still compiles.
    /// </summary>
    [Serializable]
    public class BoosterProduct
    {
        public int price;
        public int rare;
        public int uncommon;
        public int common;
        /// <summary>
        /// The chance is kept as two separate integers; nothing in this class divides them, so a
        /// zero denominator is carried as is.
        /// </summary>
        public int eliteChanceNumerator;
        public int eliteChanceDenominator;
        public string productID;
        public string name;
        public string alliance;

        public BoosterProduct() { }

        public BoosterProduct(int price, int rare, int uncommon, int common, string name, string alliance, int eliteChanceNumerator, int eliteChanceDenominator, string productID)
        {
            this.price = price;
            this.rare = rare;
            this.name = name;
            this.alliance = alliance;
            this.uncommon = uncommon;
            this.common = common;
            this.eliteChanceNumerator = eliteChanceNumerator;
            this.eliteChanceDenominator = eliteChanceDenominator;
            this.productID = productID;
        }
    }

    [Serializable]
    public class GetDeckProductsMessage : ToServerMessage
    {
        public GetDeckProductsMessage() : base() { }
        public GetDeckProductsMessage(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class GetDeckProductsReply : ReplyMessage
    {
        public List<DeckProduct> products;

        public GetDeckProductsReply() { }
    }
    /// <summary>
    /// The constructor stores its heroClass parameter in the field named hero and keeps the
    /// caller's cards list itself, not a copy.
    /// </summary>
    [Serializable]
    public class DeckProduct
    {
        public int price;
        public string productID;
        public string description;
        public int hero;
        public List<int> cards;
        
        /// <summary>
        /// Marked Obsolete, so code that reads or writes deckId gets a compiler warning; the
        /// constructor never sets it, so it stays 0 unless assigned.
        /// </summary>
        [Obsolete]
        public int deckId;

        public DeckProduct() { }

        public DeckProduct(int price, string productID, string description, int heroClass, List<int> cards)
        {
            this.price = price;
            this.productID = productID;
            this.description = description;
            this.cards = cards;
            this.hero = heroClass;
        }
    }

    [Serializable]
    public class GetCardProductsMessage : ToServerMessage
    {
        public GetCardProductsMessage() : base() { }
        public GetCardProductsMessage(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class GetCardProductsReply : ReplyMessage
    {
        public CardProduct[] products;

        public GetCardProductsReply() { }
    }
    /// <summary>
    /// The constructor takes price first and cardClass second, the reverse of the field order; both
    /// are int, so swapped arguments still compile.
    /// </summary>
    [Serializable]
    public class CardProduct
    {
        public int cardClass;
        public int price;

        public CardProduct() { }

        public CardProduct(int price, int cardClass)
        {
            this.price = price;
            this.cardClass = cardClass;
        }
    }

    [Serializable]
    public class GetPlaysetProductsMessage : ToServerMessage
    {
        public GetPlaysetProductsMessage() : base() { }
        public GetPlaysetProductsMessage(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class GetPlaysetProductsReply : ReplyMessage
    {
        public List<PlaysetProduct> products;

        public GetPlaysetProductsReply() { }
    }
    /// <summary>
    /// The constructor takes cabal before price, the opposite order from CardProduct's constructor.
    /// </summary>
    [Serializable]
    public class PlaysetProduct
    {
        public int cabal;
        public int price;

        public PlaysetProduct() { }

        public PlaysetProduct(int cabal, int price)
        {
            this.cabal = cabal;
            this.price = price;
        }
    }

    [Serializable]
    public class PurchasedInfluenceMessage : ToServerMessage
    {
        public string receipt;
        public string signature;
        public int platform;

        public PurchasedInfluenceMessage() { }
        public PurchasedInfluenceMessage(int sessionIdP) : base(sessionIdP) { }
    }

    /// <summary>
    /// errorCode is separate from the inherited error string, so a value in errorCode alone does
    /// not make MessageDeserializer.deserialize throw.
    /// </summary>
    [Serializable]
    public class PurchasedInfluenceReply : ReplyMessage
    {
        public List<string> transactionIds;
        public StoreError errorCode;

        public PurchasedInfluenceReply() { }
    }

    [Serializable]
    public class GetInfluenceMessage : ToServerMessage
    {
        public GetInfluenceMessage() : base() { }
        public GetInfluenceMessage(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class GetInfluenceReply : ReplyMessage
    {
        public int influence;

        public GetInfluenceReply() { }
    }

    [Serializable]
    public class PurchaseCardMessage : ToServerMessage
    {
        public int cardClass;
        public PurchaseCardMessage() : base() { }
        public PurchaseCardMessage(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class PurchaseCardReply : ReplyMessage
    {
        public int newInfluence;

        public PurchaseCardReply() { }
    }

    [Serializable]
    public class PurchaseBoosterMessage : ToServerMessage
    {
        public string productID;
        public PurchaseBoosterMessage() : base() { }
        public PurchaseBoosterMessage(int sessionIdP) : base(sessionIdP) { }
    }

    /// <summary>
    /// Returns the balance after the purchase together with a CardData array, one element per card.
    /// </summary>
    [Serializable]
    public class PurchaseBoosterReply : ReplyMessage
    {
        public int newInfluence;
        public CardData[] cards;

        public PurchaseBoosterReply() { }
    }

    [Serializable]
    public class PurchaseDeckMessage : ToServerMessage
    {
        public string productID;
        public PurchaseDeckMessage() : base() { }
        public PurchaseDeckMessage(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class PurchaseDeckReply : ReplyMessage
    {
        public int newInfluence;

        public PurchaseDeckReply() { }
    }

    [Serializable]
    public class PurchasePlaysetMessage : ToServerMessage
    {
        public int faction;
        public PurchasePlaysetMessage() : base() { }
        public PurchasePlaysetMessage(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class PurchasePlaysetReply : ReplyMessage
    {
        public int newInfluence;

        public PurchasePlaysetReply() { }
    }

    /// <summary>
    /// Holds two deck lists, decks and failed; either stays null if the sender leaves it
    /// unassigned.
    /// </summary>
    [Serializable]
    public class SaveDecksReply : ReplyMessage
    {
        public List<DeckData> decks;
        public List<DeckData> failed;
        public SaveDecksReply() { }
    }

    [Serializable]
    public class SaveDeckMessage : ToServerMessage
    {
        public DeckData deck;
        public SaveDeckMessage() : base() { }
        public SaveDeckMessage(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class SaveDeckReply : ReplyMessage
    {
        public DeckData deck;
        public SaveDeckReply() { }
    }

    /// <summary>
    /// The deck and the modified flag are both public fields set after construction; no constructor
    /// takes them.
    /// </summary>
    [Serializable]
    public class SynchroniseDeckMessage : ToServerMessage
    {
        public DeckData deck;
        public bool modified;

        public SynchroniseDeckMessage() : base() { }
        public SynchroniseDeckMessage(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class SynchroniseDeckReply : ReplyMessage
    {
        public DeckData deck;
        public SynchroniseDeckReply() { }
    }

    /// <summary>
    /// Sends the whole DeckData, cards included, rather than only its deckId.
    /// </summary>
    [Serializable]
    public class DeleteDeckMessage : ToServerMessage
    {
        public DeckData deck;
        public DeleteDeckMessage() : base() { }
        public DeleteDeckMessage(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class DeleteDeckReply : ReplyMessage
    {
        public DeckData deck;
        public DeleteDeckReply() { }
    }

    [Serializable]
    public class GetUserNameMessage : ToServerMessage
    {
        public GetUserNameMessage() : base() { }
        public GetUserNameMessage(int sessionIdP) : base(sessionIdP) { }
    }
    /// <summary>
    /// Declares no constructor, so the compiler's implicit public parameterless one is what
    /// XmlSerializer uses; the same holds for GetUserInformationReply, SetPlayerExperienceReply and
    /// GetLeaderboardsReply.
    /// </summary>
    [Serializable]
    public class GetUserNameReply : ReplyMessage
    {
        public string username;
    }

    /// <summary>
    /// A request type whose name matches Session.GetUserInformation in GenericServer, which is a
    /// method returning the session's stored UserInformation, not this class.
    /// </summary>
    [Serializable]
    public class GetUserInformation : ToServerMessage
    {
        public GetUserInformation() : base() { }
        public GetUserInformation(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class GetUserInformationReply : ReplyMessage
    {
        /// <summary>
        /// rating and ratingsDeviation are doubles here, while InitPlayerData.rating is an int.
        /// </summary>
        public int idUser;
        public string username;
        public double rating;  
        public double ratingsDeviation;
        public int wins;
        public int losses;
        public int influence;
        public int SPexperience;
    }

    [Serializable]
    public class SetPlayerExperience : ToServerMessage
    {
        public int oldExperience;
        public int newExperience;

        public SetPlayerExperience() : base() { }

        /// <summary>
        /// Takes the session id first, then the old and the new experience values.
        /// </summary>
        public SetPlayerExperience(int sessionIdP, int oldXP, int newXP) : base(sessionIdP) { oldExperience = oldXP;  newExperience = newXP; }
    }

    [Serializable]
    public class SetPlayerExperienceReply : ReplyMessage
    {
         public string rewardCards;
    }

    [Serializable]
    public class GetLeaderboardsMessage : ToServerMessage
    {
        public bool peopleNearMe;
        public int startingFromRank;

        public GetLeaderboardsMessage() : base() { }
        /// <summary>
        /// Sets peopleNearMe and startingFromRank along with the session id; the parameterless
        /// constructor leaves them false and 0.
        /// </summary>
        public GetLeaderboardsMessage(int sessionIdP, bool peopleNearMeP, int startingFromRankP) : base(sessionIdP) { peopleNearMe = peopleNearMeP; startingFromRank = startingFromRankP; }
    }

    [Serializable]
    public class GetLeaderboardsReply : ReplyMessage
    {
        public List<LeaderboardPlayerData> leaderboards;
    }

    [Serializable]
    public class AcceptEULAMessage : ToServerMessage
    {
        public AcceptEULAMessage() : base() { }
        public AcceptEULAMessage(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class AcceptEULAReply : ReplyMessage
    {
        public AcceptEULAReply() { }
    }

    /// <summary>
    /// Has no fields beyond the inherited sequence and error, so any detail travels in error.
    /// </summary>
    [Serializable]
    public class IllegalActionReply : ReplyMessage
    {
        public IllegalActionReply() { }
    }

    // do actions

    [Serializable]
    public class ActivateAbilityMessage : ToOpponentMessage
    {
        /// <summary>
        /// Derives from ToOpponentMessage, so Session.addMessage clears its sessionId to 0 when it
        /// is queued on a session.
        /// </summary>
        public CardData card;
        public int sacrificeTargetId;
        public ActivateAbilityMessage() : base() { }
        public ActivateAbilityMessage(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class ActivateAbilityReply : ReplyMessage
    {
        public ActivateAbilityReply() { }
    }

    /// <summary>
    /// Adds a target coordinate to the card and sacrificeTargetId fields that
    /// ActivateAbilityMessage has; as a ToOpponentMessage it also has its sessionId cleared by
    /// Session.addMessage.
    /// </summary>
    [Serializable]
    public class ActivateAbilityTargetNodeMessage : ToOpponentMessage
    {
        public CardData card;
        public CoordinateData coordinate;
        public int sacrificeTargetId;
        public ActivateAbilityTargetNodeMessage() : base() { }
        public ActivateAbilityTargetNodeMessage(int sessionIdP) : base(sessionIdP) { }
    }

    [Serializable]
    public class ActivateAbilityTargetNodeReply : ReplyMessage
    {
        public ActivateAbilityTargetNodeReply() { }
    }
}
