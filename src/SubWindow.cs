/*
 * Draws the make, order and ads windows and a queued popup with IMGUI; each open flag tells OnGUI
 * whether to draw its window. Popups wait in pops, only the first one is shown, and closing it
 * reveals the next. The make window has two steps: choose a new or owned book, then choose a print
 * run. Starting a run takes the cash, queues the book in BookMarket.producingBooks and starts
 * BookMakeLine. Start caches BookMarket, the publisher and GameManager and copies the language
 * strings, so the windows depend on Start having run.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The first sub-window: popups (one at a time, the rest wait in turn), and the make, order and
/// ads windows drawn with IMGUI. It also fills the lists of books to make.
/// </summary>
public class SubWindow : MonoBehaviour {
    /// <summary>
    /// gmstr holds one entry for each item in gmKor, gmEng and gmChi; the three tables keep the same
    /// length and order, because the windows read gmstr by fixed index.
    /// </summary>
    private string[] gmstr = new string[45];
    private string[] gmKor = new string[] { "닫기", "확인", "예", "아니오", "다음", "알림", "책 만들기", "주문 처리", "광고", "신간 제작", "재인쇄", "이전", "인쇄 시작", "원", "부", "일", "계약금 : ", "인쇄비 : ", "자금이 부족합니다.", "재인쇄할 책을 보유도서 목록에서 선택하세요.", "배송", "자동처리 켜기/끄기", "주문량", "재고", "지연일", "자동처리", "켜짐", "꺼짐", "들어온 주문이 없습니다.", "이 책의 재고가 없습니다.", "광고하기", "이 책은 이미 광고중입니다.", "장르 : ", "광고지수 : ", "출간한 책이 없습니다.", "의 광고를 시작했습니다.", "인터넷", "신문", "잡지", "TV", "레벨 : ", "페이지수 : ", "지금 계약할 수 있는 책이 없습니다.", "재인쇄 : ", "제작라인 " };
    private string[] gmEng = new string[] { "Close", "OK", "Yes", "No", "Next", "Notice", "Make Book", "Orders", "Advertisement", "New Book", "Reprint", "Back", "Start Printing", " won", " copies", " days", "Contract fee : ", "Printing cost : ", "Cash is not enough.", "Choose a book to reprint in the own book list.", "Deliver", "Auto-deal On/Off", "Ordered", "Stock", "Days late", "Auto-deal", "On", "Off", "There are no orders.", "There is no stock of this book.", "Advertise", "This book is already advertised.", "Genres : ", "Ads index : ", "There is no published book.", "'s ad started.", "Internet", "Newspaper", "Magazine", "TV", "Level : ", "Pages : ", "No book can be contracted now.", "Reprint : ", "Line " };
    private string[] gmChi = new string[] { "关闭", "确定", "是", "否", "下一步", "通知", "制作图书", "订单", "广告", "制作新书", "重印", "返回", "开始印刷", "元", "份", "天", "版权金 : ", "印刷费 : ", "资金不足。", "请在已有图书列表中选择要重印的书。", "发货", "自动处理 开/关", "订单量", "库存", "延迟天数", "自动处理", "开", "关", "没有订单。", "这本书没有库存。", "投放广告", "这本书正在投放广告。", "类型 : ", "广告指数 : ", "还没有出版的图书。", "的广告开始了。", "网络", "报纸", "杂志", "电视", "等级 : ", "页数 : ", "现在没有可签约的图书。", "重印 : ", "生产线 " };
    private static SubWindow instance;
    private BookMarket bm;
    private GameManager gm;
    /// <summary>
    /// GUI.Window returns the possibly dragged rect, and OnGUI stores it back. The make, order and
    /// ads windows share popWinRect1, so moving one also moves where the others open.
    /// </summary>
    private Rect popWinRect1 = new Rect(Screen.width * 0.02f, Screen.height * 0.3f, Screen.width * 0.8f, Screen.height * 0.5f);
    private Rect popupWinRect = new Rect(Screen.width * 0.1f, Screen.height * 0.35f, Screen.width * 0.8f, Screen.height * 0.3f);

    /// <summary>
    /// Start and SetBookMakeList replace this with PublisherManager's myPub.
    /// </summary>
    [SerializeField]
    public Publisher pub;
    /// <summary>
    /// OnGUI draws every window whose flag is true, so more than one can be open at once.
    /// </summary>
    public bool openMakeWin;
    public bool openOrderWin;
    public bool openAdsWin;
    /// <summary>
    /// Stays true while pops has entries; ClosePop recomputes it.
    /// </summary>
    public bool openPopUp;
    /// <summary>
    /// Cleared when the tutorial question is answered No, or when Yes is chosen and the tutorial
    /// pages run out.
    /// </summary>
    public bool nowTuto;
    public bool pauseTime;
    public float imgSpaceAdj = 0.35f;
    /// <summary>
    /// An index into pub.bookList. Any value out of range means no book is chosen, and MakeWin
    /// checks the range before using it.
    /// </summary>
    public int chosenOwnBook;
    /// <summary>
    /// The EZ GUI own-book list (OwnBookList, with BookPrefabScript); item Data is the index in
    /// pub.bookList.
    /// </summary>
    public UIScrollList ownBookList;
    public GameObject ownBookPrefab;
    public GUISkin subwinSkin;

    // Popup kinds: 0 message, 1 back to main menu, 2 tutorial question, 3 quit, 4 ending.
    [SerializeField]
    private List<KeyValuePair<int, string>> pops = new List<KeyValuePair<int, string>>();
    /// <summary>
    /// -1 while the popup shows its own message; 0 and up while paging through
    /// GameManager.initTutMsg.
    /// </summary>
    private int tutPage = -1;

    // Print runs: copies, unit-cost rate %, days; unit cost per page by ColorType.
    private static readonly int[] runs = { 1000, 3000, 5000, 10000, 30000 };
    private static readonly int[] runRate = { 100, 90, 80, 70, 60 };
    private static readonly int[] runDays = { 3, 5, 7, 10, 15 };
    private static readonly int[] colorUnit = { 10, 15, 25 };
    /// <summary>
    /// 1 means choosing the book and 2 means choosing the print run. It is reset to 1 on Close,
    /// after printing starts, and by SetBookMakeList.
    /// </summary>
    private int makeStep = 1;
    /// <summary>
    /// Selections are kept across frames; Grid clamps them when a list shrinks.
    /// </summary>
    private int newSel;
    private int runSel;
    private Book makeBook;
    /// <summary>
    /// True for a new contract, false for a reprint; it decides whether the contract fee is
    /// charged.
    /// </summary>
    private bool makeNew;
    [SerializeField]
    private int lastGenre = -1;
    /// <summary>
    /// An index into the filtered list of books with open orders, not into pub.bookList.
    /// </summary>
    private int orderSel;

    // Media (internet, newspaper, magazine, TV): matching genres (BookGenre order), budgets, days.
    private static readonly int[][] adsGenre = { new int[] { 24, 17, 14 }, new int[] { 3, 4, 7 }, new int[] { 13, 22, 23, 12 }, new int[] { 0, 9, 8 } };
    private static readonly long[][] adsCost = { new long[] { 500000, 1000000, 2000000 }, new long[] { 1000000, 3000000, 5000000 }, new long[] { 1000000, 2000000, 4000000 }, new long[] { 5000000, 10000000, 20000000 } };
    private static readonly int[] adsDays = { 10, 15, 20, 10 };
    private int adsSel;
    private int adsMedia;
    private int adsBudget;

    /// <summary>
    /// A second SubWindow on another GameObject destroys that whole object.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance.gameObject != gameObject)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// AddComponent runs Awake at once, and Awake registers the instance, so the return value is
    /// not null.
    /// </summary>
    public static SubWindow Instance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("SubWindow");
            go.AddComponent<SubWindow>();
        }
        return instance;
    }

    void Start()
    {
        bm = BookMarket.Instance();
        pub = PublisherManager.Instance().myPub;
        gm = GameManager.Instance();
        SetLang();
    }

    public void SetLang()
    {
        // Korean and English pick their tables; every other language gets Chinese.
        string[] src = GameManager.Instance().lang == Language.Korean ? gmKor : GameManager.Instance().lang == Language.English ? gmEng : gmChi;
        for (int j = 0; j < src.Length; j++)
        {
            gmstr[j] = src[j];
        }
    }

    /// <summary>
    /// The quality index on the 0–1000 scale: the mean of content, cover and body design, and
    /// translation for a foreign book.
    /// </summary>
    public void CalculBookAverageIndex(Book b)
    {
        // Integer division: content 700, cover 600 and body 500 give 600. A foreign book that also
        // has translation 400 gives 2200 / 4 = 550.
        if (b.foreignBook)
            b.totalIndex = (b.contentIndex + b.coverDesignIndex + b.bodyDesignIndex + b.translationIndex) / 4;
        else
            b.totalIndex = (b.contentIndex + b.coverDesignIndex + b.bodyDesignIndex) / 3;
    }

    /// <summary>
    /// availableBooks: the books not yet contracted whose required fame is reached; the own-book
    /// list gets pub.bookList again.
    /// </summary>
    public void SetBookMakeList()
    {
        // Refetched here because this can be called before Start has cached them.
        bm = BookMarket.Instance();
        pub = PublisherManager.Instance().myPub;
        bm.availableBooks.Clear();
        foreach (Book b in bm.booksByLevel)
        {
            // For example, at fame 120 every uncontracted book requiring 120 or less is listed.
            if (!b.contracted && b.requiredFame <= pub.Fame)
                bm.availableBooks.Add(b);
        }
        makeStep = 1;
        // Each item's Data is its index in pub.bookList, so an index stored by the list's
        // selection method matches chosenOwnBook's meaning.
        ownBookList.ClearList(true);
        for (int i = 0; i < pub.bookList.Count; i++)
        {
            ownBookList.CreateItem(ownBookPrefab, pub.bookList[i].Name).Data = i;
        }
    }

    private void AddPop(int kind, string msg)
    {
        pops.Add(new KeyValuePair<int, string>(kind, msg));
        openPopUp = true;
    }

    public void PopupMsgFunc(string msg) { AddPop(0, msg); }
    public void PopupMsgGoToMain(string msg) { AddPop(1, msg); }
    public void PopupMsgTutCheck(string msg) { AddPop(2, msg); }
    public void PopupEnding(string msg) { AddPop(4, msg); }
    public void PopupMsgQuit(string msg)
    {
        // Escape held down calls this every frame; one quit question is enough.
        if (!pops.Exists(p => p.Key == 3))
            AddPop(3, msg);
    }

    private void ClosePop()
    {
        // Removes the shown popup and resets paging. openPopUp stays true while others still wait.
        pops.RemoveAt(0);
        tutPage = -1;
        openPopUp = pops.Count > 0;
    }

    private bool Btn(string text)
    {
        // The click sound plays only on the frame the button is pressed.
        if (!GUILayout.Button(text))
            return false;
        SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
        return true;
    }

    private int Grid(int sel, string[] cells, int xCount)
    {
        // Mathf.Min keeps a stale selection in range; for example, 4 with three cells becomes 2.
        // Empty cells would give -1, so callers check the list's count first.
        return GUILayout.SelectionGrid(Mathf.Min(sel, cells.Length - 1), cells, xCount);
    }

    private string Won(long amt)
    {
        // Whole multiples of 10 000 use the short form and other amounts the full form, then the
        // currency word is added. For example, 3 000 000 takes ReturnSimpleStr.
        return (amt % 10000 == 0 ? gm.ReturnSimpleStr(amt) : gm.ReturnAllStr(amt)) + gmstr[13];
    }

    void OnGUI()
    {
        GUI.skin = subwinSkin;
        GUI.depth = 1;
        // Window ids 1 to 4; 5 and 6 belong to SubWindow2. The popup comes last, on top.
        if (openMakeWin)
            popWinRect1 = GUI.Window(1, popWinRect1, MakeWin, gmstr[6] + " (" + gmstr[44] + BookMakeLine.Instance().curMakeLine + ")");
        if (openOrderWin)
            popWinRect1 = GUI.Window(2, popWinRect1, OrderWin, gmstr[7]);
        if (openAdsWin)
            popWinRect1 = GUI.Window(3, popWinRect1, AdsWin, gmstr[8]);
        if (openPopUp)
            popupWinRect = GUI.Window(4, popupWinRect, PopupWin, gmstr[5]);
    }

    void PopupWin(int windowID)
    {
        // Re-enabled here because the other windows set GUI.enabled false while a popup is open,
        // and the popup itself must stay clickable.
        GUI.enabled = true;
        int kind = pops[0].Key;
        string[] tut = GameManager.Instance().initTutMsg;
        GUILayout.Label(tutPage < 0 ? pops[0].Value : tut[tutPage]);
        if (tutPage >= 0)
        {
            // With three tutorial lines, the presses move through pages 1 and 2, and the third
            // press makes tutPage 3, which ends the tutorial and closes the popup.
            if (Btn(gmstr[4]) && ++tutPage >= tut.Length)
            {
                nowTuto = false;
                ClosePop();
            }
        }
        else if (kind < 2)
        {
            // Kinds 0 and 1 have only OK; kind 1 also returns to the main menu after closing.
            if (Btn(gmstr[1]))
            {
                ClosePop();
                if (kind == 1)
                    GameManager.Instance().ReturnToMain();
            }
        }
        else if (Btn(gmstr[2]))
        {
            if (kind == 2 && tut.Length > 0)
            {
                tutPage = 0;
                return;
            }
            if (kind == 2)
                nowTuto = false;
            ClosePop();
            if (kind == 3)
                Application.Quit();
        }
        else if (Btn(gmstr[3]))
        {
            if (kind == 2)
                nowTuto = false;
            // No on the ending returns to the main menu; No on the tutorial question ends the
            // tutorial.
            ClosePop();
            if (kind == 4)
                GameManager.Instance().ReturnToMain();
        }
    }

    /// <summary>
    /// Pages × colour unit × rate % × copies / 100. For example, 200 pages at unit 10 with the
    /// 3000-copy run (rate 90) cost 200 × 10 × 90 × 3000 / 100 = 5 400 000. The long cast keeps
    /// products such as 500 × 25 × 100 × 30000 from overflowing int.
    /// </summary>
    private long RunCost(Book b, int i)
    {
        return (long)b.pageNum * colorUnit[(int)b.color] * runRate[i] * runs[i] / 100;
    }

    private int RunDays(int i)
    {
        // Strategy card 2 halves the production days while its effect lasts.
        bool card2 = pub.strCard[2].used && !pub.strCard[2].effectEnd;
        // Integer halving, so 3 days become 1 and 15 become 7.
        return card2 ? runDays[i] / 2 : runDays[i];
    }

    private static string[] Names(List<Book> books)
    {
        return books.ConvertAll(b => b.Name).ToArray();
    }

    void MakeWin(int windowID)
    {
        // The make window cannot be used while any popup is queued.
        GUI.enabled = !openPopUp;
        if (makeStep == 1)
        {
            List<Book> av = bm.availableBooks;
            if (av.Count == 0)
            {
                GUILayout.Label(gmstr[42]);
            }
            else
            {
                newSel = Grid(newSel, Names(av), 1);
                Book b = av[newSel];
                GUILayout.Label(b.genreStr + ", " + b.colorStr + ", " + gmstr[40] + b.bookLevel + ", " + gmstr[41] + b.pageNum + ", " + gmstr[16] + Won(b.contractFee));
                if (Btn(gmstr[9]))
                {
                    makeBook = b;
                    makeNew = true;
                    makeStep = 2;
                }
            }
            // Reprint is offered only when chosenOwnBook points into pub.bookList.
            bool own = chosenOwnBook >= 0 && chosenOwnBook < pub.bookList.Count;
            GUILayout.Label(gmstr[43] + (own ? pub.bookList[chosenOwnBook].Name : "-"));
            if (Btn(gmstr[10]))
            {
                if (own)
                {
                    makeBook = pub.bookList[chosenOwnBook];
                    makeNew = false;
                    makeStep = 2;
                }
                else
                {
                    PopupMsgFunc(gmstr[19]);
                }
            }
        }
        else
        {
            // A reprint pays no contract fee.
            long fee = makeNew ? makeBook.contractFee : 0;
            string[] cells = new string[runs.Length];
            string lines = makeBook.Name + (makeNew ? "\n" + gmstr[16] + Won(fee) : "");
            for (int i = 0; i < runs.Length; i++)
            {
                cells[i] = runs[i] + gmstr[14];
                lines += "\n" + cells[i] + " : " + gmstr[17] + Won(RunCost(makeBook, i)) + ", " + RunDays(i) + gmstr[15];
            }
            GUILayout.Label(lines);
            runSel = Grid(runSel, cells, 5);
            long cost = RunCost(makeBook, runSel);
            int days = RunDays(runSel);
            GUILayout.Label(Won(fee + cost) + ", " + days + gmstr[15]);
            if (Btn(gmstr[12]))
            {
                // On a shortfall the window stays at step 2 and nothing is charged.
                if (pub.cash < fee + cost)
                {
                    PopupMsgFunc(gmstr[18]);
                    return;
                }
                if (makeNew)
                {
                    pub.cash -= fee;
                    makeBook.contracted = true;
                    bm.availableBooks.Remove(makeBook);
                    // A new book's stock is set to the run size here. A reprint carries its copies
                    // in howmany instead, and new books carry 0.
                    makeBook.publisherStock = runs[runSel];
                    // Same genre as the previous new book: more chance of mania (help page 9).
                    if ((int)makeBook.genre == lastGenre)
                        bm.maniaSameGenreUp++;
                    lastGenre = (int)makeBook.genre;
                }
                pub.cash -= cost;
                pub.bookMakeCost += cost;
                // The book is marked as printing; BookMakeLine.StartMakeR receives the days, the
                // book, "new" or "reprint", and the copies.
                makeBook.printing = true;
                producingB prdB = new producingB();
                prdB.book = makeBook;
                prdB.day = days;
                prdB.howmany = makeNew ? 0 : runs[runSel];
                bm.producingBooks.Add(prdB);
                BookMakeLine.Instance().StartMakeR(days, makeBook, makeNew ? "new" : "reprint", runs[runSel]);
                openMakeWin = false;
                makeStep = 1;
                return;
            }
            // Back returns to the book choice and keeps makeBook as it is.
            if (Btn(gmstr[11]))
                makeStep = 1;
        }
        if (Btn(gmstr[0]))
        {
            openMakeWin = false;
            makeStep = 1;
        }
    }

    void OrderWin(int windowID)
    {
        GUI.enabled = !openPopUp;
        // Rebuilt every frame, so after a book's order is filled it drops out and orderSel may
        // point at another book.
        List<Book> ob = pub.bookList.FindAll(b => b.pubRecOrder > 0);
        if (ob.Count == 0)
        {
            GUILayout.Label(gmstr[28]);
        }
        else
        {
            for (int i = 0; i < ob.Count; i++)
                GUILayout.Label(ob[i].Name + " - " + gmstr[22] + " " + ob[i].pubRecOrder + ", " + gmstr[23] + " " + ob[i].publisherStock + ", " + gmstr[24] + " " + ob[i].delayedDay + ", " + gmstr[25] + " " + (ob[i].autoDealOrder ? gmstr[26] : gmstr[27]));
            orderSel = Grid(orderSel, Names(ob), 1);
            Book b = ob[orderSel];
            if (Btn(gmstr[20]))
            {
                // Otherwise DeliverOrder sends the smaller of the order and the stock, so a
                // partial delivery leaves the rest of the order open.
                if (b.publisherStock == 0)
                    PopupMsgFunc(gmstr[29]);
                else
                    PublisherManager.Instance().DeliverOrder(b);
            }
            // Auto-dealing costs per copy beyond what the admin staff handle (help tip 6).
            if (Btn(gmstr[21]))
                b.autoDealOrder = !b.autoDealOrder;
        }
        if (Btn(gmstr[0]))
            openOrderWin = false;
    }

    void AdsWin(int windowID)
    {
        GUI.enabled = !openPopUp;
        if (pub.bookList.Count == 0)
        {
            GUILayout.Label(gmstr[34]);
        }
        else
        {
            adsSel = Grid(adsSel, Names(pub.bookList), 1);
            Book b = pub.bookList[adsSel];
            // The ads index is shown as a whole number, with the remaining ad days when the book
            // is being advertised.
            GUILayout.Label(gmstr[33] + (int)b.adsIndex + (b.advertised ? " (" + b.adsDay + gmstr[15] + ")" : ""));
            adsMedia = Grid(adsMedia, new string[] { gmstr[36], gmstr[37], gmstr[38], gmstr[39] }, 4);
            // Korean and English pick their tables; other languages use Classes.GenreChi.
            string[] gn = gm.lang == Language.Korean ? Classes.Genre : gm.lang == Language.English ? Classes.GenreEng : Classes.GenreChi;
            GUILayout.Label(gmstr[32] + string.Join(", ", System.Array.ConvertAll(adsGenre[adsMedia], g => gn[g])) + " / " + adsDays[adsMedia] + gmstr[15]);
            string[] bud = new string[3];
            for (int i = 0; i < 3; i++)
                bud[i] = Won(adsCost[adsMedia][i]);
            adsBudget = Grid(adsBudget, bud, 3);
            if (Btn(gmstr[30]))
                Advertise(b);
        }
        if (Btn(gmstr[0]))
            openAdsWin = false;
    }

    /// <summary>
    /// The index rises by the budget in 10 000 won, +20% on a matching medium, divided at sales
    /// stage 2 and 3, and +50% by chance (adsBonusBoostProb % plus mania / 100); TimeManager takes
    /// increaseAmt back when adsDay runs out.
    /// </summary>
    private void Advertise(Book b)
    {
        // For example, the newspaper's middle budget of 3 000 000 gives 300. A matching genre (3,
        // 4 or 7) raises that to 360, and at sales stage 2 the result is divided by
        // stage2AdsDevide.
        long cost = adsCost[adsMedia][adsBudget];
        // The already-advertised check comes before the cash check, so no money is taken for a
        // book already being advertised.
        if (b.advertised)
        {
            PopupMsgFunc(gmstr[31]);
            return;
        }
        if (pub.cash < cost)
        {
            PopupMsgFunc(gmstr[18]);
            return;
        }
        pub.cash -= cost;
        pub.adsCostTotal += cost;
        float amt = cost / 10000f;
        if (System.Array.IndexOf(adsGenre[adsMedia], (int)b.genre) >= 0)
            amt *= 1.2f;
        if (b.salesStage == 2)
            amt /= gm.stage2AdsDevide;
        else if (b.salesStage == 3)
            amt /= gm.stage3AdsDevide;
        // Random.Range with ints returns 0 to 99, so the boost chance is adsBonusBoostProb +
        // pub.mania / 100 percent; for example, 10 plus 5 gives 15%.
        if (Random.Range(0, 100) < gm.adsBonusBoostProb + pub.mania / 100)
            amt *= 1.5f;
        b.increaseAmt = amt;
        b.adsIndex += amt;
        b.advertised = true;
        b.adsDay = adsDays[adsMedia];
        b.adsNums++;
        pub.totalAdsCur++;
        MsgWindow.SystemMsg(b.Name + gmstr[35], msgType.news);
        // The window closes only after a successful ad; both refusals leave it open.
        openAdsWin = false;
    }
}
