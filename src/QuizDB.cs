/*
 * Builds a fixed, in-memory bank of Serbian-language basketball multiple-choice questions and
 * hands them out by position. The constructor calls _storeItem once per question, and each call
 * wraps the question and four answer strings in a QuizItem appended to one private list, with
 * index 0 marked correct. A caller reads GetCount to learn the range, fetches an item with
 * GetItem, then calls MakeRandomOrder on it. That call returns the four answers shuffled and
 * rewrites a ref index to where the correct one ended up. The list is the only shared state, and
 * nothing in this class removes or replaces items once the constructor has finished.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
/// <summary>
/// Plain class with no Unity base type, so it is created with new rather than attached to a
/// GameObject. Each instance owns its own copy of the whole question list.
/// </summary>
public class QuizDB
{
	//------------------------------------------------------------ QuizDB CLASS
	private List<QuizItem> _list;
	
	/// <summary>
	/// Fills the list by appending items in call order, so the index a caller passes to GetItem is
	/// the position of the call in this body. Inserting, removing or reordering calls shifts every
	/// later index. The list is rebuilt in full on every new QuizDB, and it is empty only if the
	/// body makes no calls at all. In that case _list stays null and GetCount throws.
	/// </summary>
	public QuizDB () {
		//========================================================================
		_storeItem ("Kako se zove naš nekadašnji reprezentativni centar koji se preziva Milojević?","Dejan","Dragan","Zvonko","Predrag");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni centar koji se preziva Savić?","Zoran","Milan","Damjan","Goran");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni centar koji se preziva Rebrača?","Željko","Dragan","Predrag","Sava");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni centar koji se preziva Tarlać?","Dragan","Rajko","Željko","Dejan");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni centar koji se preziva Tomašević?","Dejan","Zoran","Milan","Damjan");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni centar koji se preziva Perović?","Kosta","Željko","Dragan","Predrag");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni centar koji se preziva Dalipagić?","Dražen","Predrag","Jovan","Marko");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni centar koji se preziva Žižić?","Rajko","Željko","Dejan","Marko");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni centar koji se preziva Skansi?","Petar","Dražen","Predrag","Jovan");
		_storeItem ("Kako se zove naš povremeni reprezentativni centar koji se preziva Ilić?","Mile","Rajko","Željko","Dejan");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni centar koji se preziva Ćosić?","Krešimir","Dražen","Kosta","Željko");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni centar koji se preziva Koturović?","Dejan","Dražen","Predrag","Jovan");
		_storeItem ("Kako se zove naš nekadašnji reprezentativac, na poziciji krila koji se preziva Paspalj?","Žarko","Petar","Dražen","Predrag");
		_storeItem ("Kako se zove naš nekadašnji reprezentativac, na poziciji krila koji se preziva Gurović?","Milan","Dejan","Marko","Željko");
		_storeItem ("Kako se zove naš nekadašnji reprezentativac, na poziciji krila koji se preziva Bodiroga?","Dejan","Žarko","Petar","Dražen");
		_storeItem ("Kako se zove naš povremeni reprezentativac, na poziciji krila koji se preziva Labović?","Dragan","Žarko","Petar","Nenad");
		_storeItem ("Kako se zove naš povremeni reprezentativac, na poziciji krila koji se preziva Aleksandrov?","Nemanja","Milan","Dejan","Marko");
		_storeItem ("Kako se zove naš povremeni reprezentativac, na poziciji krila koji se preziva Veličković?","Novica","Dejan","Žarko","Petar");
		_storeItem ("Kako se zove naš nekadašnji reprezentativac, na poziciji krila koji se preziva Stojaković?","Predrag","Novica","Dejan","Žarko");
		_storeItem ("Kako se zove naš nekadašnji reprezentativac, na poziciji krila koji se preziva Čabarkapa?","Žarko","Predrag","Novica","Dejan");
		_storeItem ("Kako se zove naš nekadašnji reprezentativac, na poziciji krila koji se preziva Radmanović?","Vladimir","Predrag","Novica","Dejan");
		_storeItem ("Kako se zove naš nekadašnji reprezentativac, na poziciji krila koji se preziva Korać?","Radivoj","Nemanja","Milan","Dejan");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni plejmejker koji se preziva Obradović?","Saša","Dejan","Milan","Peđa");
		// This question text is identical to the call above it, with a different answer set.
		// Nothing checks for repeated questions, so both are stored as separate items at
		// consecutive indexes.
		_storeItem ("Kako se zove naš nekadašnji reprezentativni plejmejker koji se preziva Obradović?","Željko","Mladen","Nenad","Tadija");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni plejmejker koji se preziva Sretenović?","Zoran","Radivoj","Nemanja","Milan");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni plejmejker koji se preziva Lukovski?","Dragan","Zoran","Mladen","Nemanja");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni plejmejker koji se preziva Pavićević?","Luka","Marko","Predrag","Dejan");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni plejmejker koji se preziva Daneu?","Ivo","Dražen","Mirko","Dragan");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni plejmejker koji se preziva Avdalović?","Vule","Dragan","Zoran","Mladen");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni plejmejker koji se preziva Vujanić?","Miloš","Dragan","Zoran","Mladen");
		_storeItem ("Kako se zove naš povremeni reprezentativni bek koji se preziva Paunić?","Ivan","Miloš","Dragan","Zoran");
		_storeItem ("Kako se zove naš povremeni reprezentativni bek koji se preziva Rašić?","Aleksandar","Miloš","Dragan","Zoran");
		_storeItem ("Kako se zove naš povremeni reprezentativni bek koji se preziva Kešelj?","Marko","Ivan","Miloš","Dragan");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni bek koji se preziva Berić?","Miroslav","Novica","Dejan","Žarko");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni bek koji se preziva Radošević?","Miroslav","Novica","Dejan","Žarko");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni bek koji se preziva Šćepanović?","Vlado","Miroslav","Novica","Dejan");
		_storeItem ("Kako se zove naš povremeni reprezentativni bek koji se preziva Radivojević?","Vuk","Miloš","Dragan","Zoran");
		_storeItem ("Kako se zove naš povremeni reprezentativni bek koji se preziva Tripković?","Uroš","Ivan","Miloš","Dragan");
		_storeItem ("Kako se zove naš povremeni reprezentativni bek koji se preziva Tepić?","Milenko","Aleksandar","Miloš","Dragan");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni bek koji se preziva Danilović?","Predrag","Dejan","Mirko","Mile");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni bek koji se preziva Rakočević?","Igor","Dejan","Ivan","Marko");
		_storeItem ("Kako se zove naš nekadašnji reprezentativni bek koji se preziva Petrović?","Veselin","Mladen","Jovan","Dejan");
		_storeItem ("Kako se zove naš povremeni reprezentativni bek koji se preziva Anđušić?","Danilo","Marko","Damjan","Petar");
		_storeItem ("Kako se zove bivši selektor naše reprezentacije Pešić?","Svetislav","Marko","Dejan","Jovan");
		_storeItem ("Kako se zove bivši selektor naše reprezentacije Obradović?","Željko","Dušan","Mirko","Ranko");
		_storeItem ("Kako se zove bivši selektor naše reprezentacije Ivković?","Dušan","Mirko","Ranko","Aleksandar");
		_storeItem ("Kako se zove bivši selektor naše reprezentacije Novosel?","Mirko","Ranko","Aleksandar","Dragan");
		_storeItem ("Kako se zove bivši selektor naše reprezentacije Žeravica?","Ranko","Aleksandar","Dragan","Zoran");
		_storeItem ("Kako se zove bivši selektor naše reprezentacije Nikolić?","Aleksandar","Dragan","Zoran","Duško");
		_storeItem ("Kako se zove bivši selektor naše reprezentacije Šakota?","Dragan","Zoran","Duško","Božidar");
		_storeItem ("Kako se zove bivši selektor naše reprezentacije Slavnić?","Zoran","Duško","Božidar","Bogdan");
		_storeItem ("Kako se zove bivši selektor naše reprezentacije Vujošević?","Duško","Božidar","Bogdan","Jovan");
		_storeItem ("Kako se zove bivši selektor naše reprezentacije Maljković?","Božidar","Bogdan","Strahinja","Dražen");
		_storeItem ("Kako se zove bivši selektor naše reprezentacije Tanjević?","Bogdan","Marko","Tadija","Dragan");
		_storeItem ("Kako se zove naš reprezentativac na poziciji krila Krstić?","Nemanja","Marko","Tadija","Dragan");
		_storeItem ("Kako se zove naš reprezentativac na poziciji krila Bjelica?","Nemanja","Marko","Petar","Stojan");
		_storeItem ("Kako se zove naš reprezentativac na poziciji krilnog centra Mačvan?","Milan","Nemanja","Marko","David");
		_storeItem ("Kako se zove naš reprezentativac na poziciji centra Gagić?","Đorđe","Milan","Nemanja","Marko");
		_storeItem ("Kako se zove naš reprezentativac na poziciji centra Štimac?","Vladimir","Đorđe","Milan","Nemanja");
		_storeItem ("Kako se zove naš reprezentativac na poziciji plejmejkera Marković?","Stefan","Vladimir","Đorđe","Milan");
		_storeItem ("Kako se zove naš reprezentativac na poziciji plejmejkera Teodosić?","Miloš","Stefan","Vladimir","Đorđe");
		_storeItem ("Kako se zove naš reprezentativac na poziciji plejmejkera Jović?","Stefan","Miloš","Đorđe","Vladimir");
		_storeItem ("Kako se zove naš reprezentativac na poziciji plejmejkera Micić?","Vasilije","Stefan","Miloš","Lazar");
		_storeItem ("Kako se zove naš reprezentativac na poziciji centra Krstić?","Nenad","Vasilije","Stefan","Miloš");
		_storeItem ("Kako se zove naš reprezentativac na poziciji beka Bogdanović?","Bogdan","Nenad","Vasilije","Stefan");
		_storeItem ("Kako se zove naš reprezentativac na poziciji centra Raduljica?","Miroslav","Bogdan","Nenad","Vasilije");
		_storeItem ("Kako se zove naš reprezentativac na poziciji krila Simonovič?","Marko","Miroslav","Bogdan","Nenad");
		_storeItem ("Kako se zove naš reprezentativac na poziciji krilnog centra Birčević?","Stefan","Marko","Miroslav","Bogdan");
		_storeItem ("Kako se zove naš reprezentativac na poziciji krila Kalinić?","Nikola","Stefan","Marko","Miroslav");
		//========================================================================
		_storeItem ("Koji je broj na leđima najčešće u reprezentaciji nosio Saša Obradović?","šest","dvanaest","pet","jedanaest");
		_storeItem ("Koji je broj na leđima najčešće u reprezentaciji nosio Vlade Divac?","dvanaest","četrnaest","devet","trinaest");
		_storeItem ("Koji je broj na leđima najčešće u reprezentaciji nosio Raško Katić?","četrnaest","deset","osam","sedam");
		_storeItem ("Koji je broj na leđima najčešće u reprezentaciji nosio Saša Đorđević?","deset","pet","osam","četiri");
		_storeItem ("Koji je broj na leđima najčešće u reprezentaciji nosio Predrag Danilović?","pet","četrnaest","jedanaest","četiri");
		_storeItem ("Koji je broj na leđima najčešće u reprezentaciji nosio Dejan Tomašević?","četrnaest","osam","trinaest","četiri");
		_storeItem ("Koji je broj na leđima najčešće u reprezentaciji nosio Žarko Paspalj?","osam","četiri","sedam","devet");
		_storeItem ("Koji je broj na leđima najčešće u reprezentaciji nosio Miloš Teodosić?","četiri","osam","jedanaest","deset");
		_storeItem ("Koji je broj na leđima najčešće u reprezentaciji nosio Nemanja Bjelica?","osam","petnaest","jedanaest","deset");
		_storeItem ("Koji je broj na leđima najčešće u reprezentaciji nosio Vladimir Štimac?","petnaest","devet","trinaest","deset");
		_storeItem ("Koji je broj na leđima najčešće u reprezentaciji nosio Stefan Marković?","devet","osam","sedam","deset");
		//========================================================================
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1947. godine?","trinaesto","šesto","peto","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1953. godine?","šesto","osmo","deveto","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1955. godine?","osmo","šesto","prvo","drugo");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1957. godine?","šesto","deveto","sedmo","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1959. godine?","deveto","drugo","peto","šesto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1961. godine?","drugo","treće","deveto","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1963. godine?","treće","drugo","prvo","osmo");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1965. godine?","drugo","deveto","sedmo","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1967. godine?","deveto","drugo","peto","šesto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1969. godine?","drugo","prvo","deveto","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1971. godine?","drugo","prvo","peto","osmo");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1973. godine?","prvo","drugo","sedmo","deset");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1975. godine?","prvo","drugo","peto","šesto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1977. godine?","prvo","treće","deveto","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1979. godine?","treće","drugo","prvo","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1981. godine?","drugo","sedmo","prvo","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1983. godine?","sedmo","drugo","peto","prvo");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1985. godine?","sedmo","treće","deveto","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1987. godine?","treće","prvo","osmo","drugo");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1989. godine?","prvo","drugo","sedmo","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1991. godine?","prvo","drugo","peto","šesto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1995. godine?","prvo","drugo","deveto","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1997. godine?","prvo","treće","sedmo","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 1999. godine?","treće","prvo","peto","šesto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Evropskom prvenstvu 2001. godine?","prvo","šesto","deveto","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Srbije i Crne Gore na Evropskom prvenstvu 2003. godine?","šesto","deveto","prvo","treće");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Srbije i Crne Gore na Evropskom prvenstvu 2005. godine?","deveto","četrnaesto","treće","prvo");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Srbije na Evropskom prvenstvu 2007. godine?","četrnaesto","drugo","prvo","šesto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Srbije na Evropskom prvenstvu 2009. godine?","drugo","osmo","prvo","treće");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Srbije na Evropskom prvenstvu 2011. godine?","osmo","sedmo","treće","prvo");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Srbije na Evropskom prvenstvu 2013. godine?","sedmo","deseto","prvo","šesto");
		//========================================================================
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Svetskom prvenstvu 1950. godine?","deseto","jedanaesto","prvo","treće");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Svetskom prvenstvu 1954. godine?","jedanaesto","drugo","treće","prvo");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Svetskom prvenstvu 1963. godine?","drugo","prvo","osmo","šesto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Svetskom prvenstvu 1967. godine?","drugo","prvo","sedmo","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Svetskom prvenstvu 1970. godine?","prvo","drugo","peto","šesto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Svetskom prvenstvu 1974. godine?","drugo","prvo","deveto","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Svetskom prvenstvu 1978. godine?","prvo","treće","sedmo","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Svetskom prvenstvu 1982. godine?","treće","drugo","peto","šesto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Svetskom prvenstvu 1986. godine?","treće","prvo","deveto","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Svetskom prvenstvu 1990. godine?","prvo","drugo","sedmo","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Svetskom prvenstvu 1998. godine?","prvo","drugo","peto","šesto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Svetskom prvenstvu 2002. godine?","prvo","jedanaesto","deveto","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Srbije i Crne Gore na Svetskom prvenstvu 2006. godine?","jedanaesto","četvrto","sedmo","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Srbije na Svetskom prvenstvu 2010. godine?","četvrto","drugo","peto","šesto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Srbije na Svetskom prvenstvu 2014. godine?","drugo","šesto","deveto","deseto");

		// Same placing pattern again for a third competition. The blank line before it is only
		// visual, because the constructor treats every call the same whatever the grouping.
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Olimpijskim igrama 1960. godine?","šesto","sedmo","deveto","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Olimpijskim igrama 1964. godine?","sedmo","drugo","peto","šesto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Olimpijskim igrama 1968. godine?","drugo","peto","deveto","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Olimpijskim igrama 1972. godine?","peto","drugo","sedmo","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Olimpijskim igrama 1976. godine?","drugo","prvo","peto","šesto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Olimpijskim igrama 1980. godine?","prvo","treće","deveto","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Olimpijskim igrama 1984. godine?","treće","drugo","sedmo","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Olimpijskim igrama 1988. godine?","drugo","prvo","peto","šesto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Olimpijskim igrama 1996. godine?","drugo","šesto","deveto","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Jugoslavije na Olimpijskim igrama 2000. godine?","šesto","jedanaesto","prvo","deseto");
		_storeItem ("Koje je mesto zauzela košarkaška reprezentacija Srbije i Crne Gore na Olimpijskim igrama 2004. godine?","jedanaesto","drugo","peto","prvo");
		//========================================================================
		_storeItem ("Koje godine je reprezentacija Srbije osvojila jedinu medalju na Svetskim prvenstvima?","2014","1999","2002","1966");
		_storeItem ("Koje godine je reprezentacija Jugoslavije osvojila prvu medalju na Svetskim prvenstvima?","1963","1999","1981","1987");
		_storeItem ("Koje godine je reprezentacija Jugoslavije osvojila prvu zlatnu medalju na Svetskim prvenstvima?","1970","1998","2002","1990");
		_storeItem ("Koje godine je reprezentacija Jugoslavije osvojila poslednju medalju na Olimpijskim igrama?","1996","2008","1976","2004");
		_storeItem ("Koje godine je reprezentacija Jugoslavije osvojila prvu medalju na Olimpijskim igrama?","1968","2008","1976","2004");
		_storeItem ("Koje godine je reprezentacija Jugoslavije osvojila prvu zlatnu medalju na Olimpijskim igrama?","1980","2008","1976","2004");
		_storeItem ("Koje godine je reprezentacija Jugoslavije osvojila prvu medalju na Evropskom prvenstvu?","1961","1963","1999","1981");
		_storeItem ("Koje godine je reprezentacija Jugoslavije osvojila prvu zlatnu medalju na Evropskom prvenstvu?","1973","1999","2013","1977");
		_storeItem ("Koje godine je reprezentacija Jugoslavije prvi put učestvovala na Evropskom prvenstvu?","1947","1951","1973","1990");
		_storeItem ("Koje godine je reprezentacija Jugoslavije prvi put učestvovala na Svetskom prvenstvu?","1950","1963","1982","1992");
		_storeItem ("Koje godine je reprezentacija Jugoslavije prvi put učestvovala na Olimpijskim igrama?","1960","1970","1998","2002");
		//========================================================================
		_storeItem ("Koga su od naših poznatih trenera zvali Profesor?","Aleksandar Nikolić","Željko Obradović","Dušan Ivković","Ranko Žeravica");
		_storeItem ("Ko je bio trener reprezentacije kada je osvojeno prvo zlato na Svetskim prvenstvima?","Ranko Žeravica","Aleksandar Nikolić","Željko Obradović","Dušan Ivković");
		_storeItem ("Ko je bio trener reprezentacije kada je osvojeno prvo zlato na Olimpijskim igrama?","Ranko Žeravica","Aleksandar Nikolić","Željko Obradović","Dušan Ivković");
		_storeItem ("Ko je bio trener reprezentacije kada je osvojeno prvo zlato na Evropskim prvenstvima?","Mirko Novosel","Aleksandar Nikolić","Ranko Žeravica","Dušan Ivković");
		_storeItem ("Koga je Jugoslavija savladala 1973. u finalu Evropskog prvenstva?","Španiju","Nemačku","SSSR","Francusku");
		_storeItem ("Koga je Jugoslavija savladala 1977. u finalu Evropskog prvenstva?","SSSR","Švedsku","Tursku","Dansku");
		_storeItem ("Koga je Jugoslavija savladala 1989. u finalu Evropskog prvenstva?","Grčku","Češku","SSSR","Austriju");
		_storeItem ("Koga je Jugoslavija savladala 1991. u finalu Evropskog prvenstva?","Italiju","Portugaliju","SSSR","Francusku");
		_storeItem ("Koga je Jugoslavija savladala 1995. u finalu Evropskog prvenstva?","Litvaniju","Nemačku","Rusiju","Dansku");
		_storeItem ("Koga je Jugoslavija savladala 1997. u finalu Evropskog prvenstva?","Italiju","Švedsku","Rusiju","Austriju");
		_storeItem ("Koga je Jugoslavija savladala 2001. u finalu Evropskog prvenstva?","Tursku","Češku","Litvaniju","Austriju");
		//========================================================================
		_storeItem ("Od koga je Jugoslavija poražena 1961. u borbi za zlato na Evropskom prvenstvu?","SSSR","Portugalije","Mađarske","Austrije");
		_storeItem ("Od koga je Jugoslavija poražena 1965. u borbi za zlato na Evropskom prvenstvu?","SSSR","Nemačke","Danske","Švedske");
		_storeItem ("Od koga je Jugoslavija poražena 1969. u borbi za zlato na Evropskom prvenstvu?","SSSR","Švedske","Velike Britanije","Italije");
		_storeItem ("Od koga je Jugoslavija poražena 1971. u borbi za zlato na Evropskom prvenstvu?","SSSR","Češke","Grčke","Francuske");
		_storeItem ("Od koga je Jugoslavija poražena 1996. u finalu Olimpijskih igara?","SAD","Portugalije","Mađarske","Argentine");
		_storeItem ("Od koga je Jugoslavija poražena 1988. u finalu Olimpijskih igara?","SSSR","Nemačke","Danske","Kube");
		_storeItem ("Od koga je Jugoslavija poražena 1976. u finalu Olimpijskih igara?","SAD","Švedske","Velike Britanije","Portorika");
		_storeItem ("Od koga je Jugoslavija poražena 1968. u finalu Olimpijskih igara?","SAD","Češke","Grčke","Portorika");
		_storeItem ("Od koga je Jugoslavija poražena 1963. u borbi za zlato na Svetskom prvenstvu?","Brazila","Portugalije","Mađarske","Argentine");
		_storeItem ("Od koga je Jugoslavija poražena 1967. u borbi za zlato na Svetskom prvenstvu?","SSSR","Nemačke","Danske","Kube");
		_storeItem ("Od koga je Jugoslavija poražena 1974. u borbi za zlato na Svetskom prvenstvu?","SSSR","Švedske","Velike Britanije","Portorika");
		//========================================================================
		_storeItem ("Koliko je puta naša zemlja bila domaćin Evropskog prvenstva?","četiri","tri","nikada","jednom");
		_storeItem ("Koje godine je naša zemlja prvi put bila domaćin Evropskog prvenstva?","1961","1999","1987","2003");
		_storeItem ("Koje godine je naša zemlja poslednji put bila domaćin Evropskog prvenstva?","2005","1981","1967","1995");
		_storeItem ("Koje godine je naša jedini put bila domaćin Svetskog prvenstva?","1970","2002","1994","1988");
		//========================================================================
		_storeItem ("U kom gradu je rođen košarkaš Mirza Delibašić?","Sarajevo","Beograd","Pančevo","Mostar");
		_storeItem ("U kom gradu je rođen košarkaš Rajko Žižić?","Nikšić","Sarajevo","Užice","Zadar");
		_storeItem ("U kom gradu je rođen košarkaš Radivoj Korać?","Sombor","Nikšić","Split","Beograd");
		_storeItem ("U kom gradu je rođen košarkaš Vlade Divac?","Prijepolje","Sombor","Pančevo","Mostar");
		_storeItem ("U kom gradu je rođen košarkaš Ivo Daneu?","Maribor","Prijepolje","Užice","Zadar");
		_storeItem ("U kom gradu je rođen košarkaš Krešimir Ćosić?","Zagreb","Maribor","Split","Beograd");
		_storeItem ("U kom gradu je rođen košarkaš Nikola Plećaš?","Zadar","Zagreb","Pančevo","Mostar");
		_storeItem ("U kom gradu je rođen košarkaš Ljubodrag Simonović?","Vrnjačka banja","Zadar","Užice","Mostar");
		_storeItem ("U kom gradu je rođen košarkaš Damir Šolman?","Zagreb","Vrnjačka banja","Split","Beograd");
		_storeItem ("U kom gradu je rođen košarkaš Zoran Slavnić?","Beograd","Zagreb","Pančevo","Mostar");
		_storeItem ("U kom gradu je rođen košarkaš Dragan Kićanović?","Čačak","Beograd","Užice","Zadar");
		_storeItem ("U kom gradu je rođen košarkaš Dražen Dalipagić?","Mostar","Čačak","Split","Beograd");
		_storeItem ("U kom gradu je rođen košarkaš Vladimir Štimac?","Beograd","Mostar","Pančevo","Subotica");
		_storeItem ("U kom gradu je rođen košarkaš Raško Katić?","Kragujevac","Beograd","Užice","Zadar");
		_storeItem ("U kom gradu je rođen košarkaš Miroslav Raduljica?","Inđija","Kragujevac","Split","Beograd");
		_storeItem ("U kom gradu je rođen košarkaš Nenad Krstić?","Kraljevo","Inđija","Pančevo","Mostar");
		_storeItem ("U kom gradu je rođen košarkaš Stefan Birčević?","Lazarevac","Kraljevo","Užice","Zadar");
		_storeItem ("U kom gradu je rođen košarkaš Nikola Kalinić?","Subotica","Lazarevac","Split","Vranje");
		_storeItem ("U kom gradu je rođen košarkaš Stefan Marković?","Beograd","Subotica","Pirot","Priboj");
		_storeItem ("U kom gradu je rođen košarkaš Nemanja Bjelica?","Beograd","Priboj","Pančevo","Mostar");
		_storeItem ("U kom gradu je rođen košarkaš Bogdan Bogdanović?","Beograd","Novi Sad","Užice","Zadar");
		_storeItem ("U kom gradu je rođen košarkaš Stefan Jović?","Niš","Beograd","Split","Vranje");
		_storeItem ("U kom gradu je rođen košarkaš Marko Simonović?","Priština","Niš","Pirot","Beograd");
		_storeItem ("U kom gradu je rođen košarkaš Miloš Teodosić?","Valjevo","Priština","Pančevo","Mostar");
		_storeItem ("U kom gradu je rođen košarkaš Zoran Sretenović?","Beograd","Valjevo","Užice","Zadar");
		_storeItem ("U kom gradu je rođen košarkaš Zoran Savić?","Zenica","Beograd","Split","Vranje");
		_storeItem ("U kom gradu je rođen košarkaš Predrag Danilović?","Sarajevo","Zenica","Pirot","Priboj");
		_storeItem ("U kom gradu je rođen košarkaš Željko Obradović?","Čačak","Sarajevo","Trebinje","Mostar");
		_storeItem ("U kom gradu je rođen košarkaš Goran Grbović?","Kruševac","Čačak","Split","Vranje");
		_storeItem ("U kom gradu je rođen košarkaš Aleksandar Đorđević?","Beograd","Kruševac","Pirot","Priboj");
		_storeItem ("U kom gradu je rođen košarkaš Žarko Paspalj?","Pljevlja","Beograd","Trebinje","Mostar");
		_storeItem ("U kom gradu je rođen košarkaš Boban Marjanović?","Inđija","Pljevlja","Split","Vranje");
		_storeItem ("U kom gradu je rođen košarkaš Nemanja Nedović?","Nova Varoš","Inđija","Pirot","Priboj");
		_storeItem ("U kom gradu je rođen košarkaš Vladimir Lučić?","Beograd","Nova Varoš","Trebinje","Mostar");
		_storeItem ("U kom gradu je rođen košarkaš Milan Mačvan?","Vukovar","Beograd","Split","Vranje");
		_storeItem ("U kom gradu je rođen košarkaš Ognjen Kuzmić?","Doboj","Vukovar","Pirot","Priboj");
		_storeItem ("U kom gradu je rođen košarkaš Darko Miličić?","Novi Sad","Doboj","Trebinje","Mostar");
		_storeItem ("U kom gradu je rođen košarkaš Nemanja Aleksandrov?","Beograd","Novi Sad","Split","Vranje");
		_storeItem ("U kom gradu je rođen košarkaš Novica Veličković?","Beograd","Leskovac","Pirot","Priboj");
		_storeItem ("U kom gradu je rođen košarkaš Milan Gurović?","Novi Sad","Beograd","Trebinje","Mostar");
		_storeItem ("U kom gradu je rođen košarkaš Uroš Tripković?","Čačak","Novi Sad","Split","Vranje");
		_storeItem ("U kom gradu je rođen košarkaš Ivan Paunić?","Beograd","Čačak","Pirot","Priboj");
		_storeItem ("U kom gradu je rođen košarkaš Kosta Perović?","Osijek","Beograd","Trebinje","Mostar");
		_storeItem ("U kom gradu je rođen košarkaš Marko Kešelj?","Beograd","Osijek","Split","Vranje");
		_storeItem ("U kom gradu je rođen košarkaš Milenko Tepić?","Novi Sad","Beograd","Pirot","Priboj");
		_storeItem ("U kom gradu je rođen košarkaš Dragan Lukovski?","Skoplje","Novi Sad","Trebinje","Mostar");
		_storeItem ("U kom gradu je rođen košarkaš Predrag Stojaković?","Slavonska Požega","Skoplje","Split","Vranje");
		_storeItem ("U kom gradu je rođen košarkaš Dejan Bodiroga?","Zrenjanin","Slavonska Požega","Pirot","Priboj");
		_storeItem ("U kom gradu je rođen košarkaš Saša Obradović?","Beograd","Zrenjanin","Trebinje","Mostar");
		_storeItem ("U kom gradu je rođen košarkaš Željko Rebrača?","Apatin","Beograd","Split","Vranje");
		_storeItem ("U kom gradu je rođen košarkaš Milenko Topić?","Pančevo","Apatin","Pirot","Priboj");
		//========================================================================
		_storeItem ("Koji od ovih košarkaša je najviši?","Boban Marjanović","Predrag Drobnjak","Danilo Anđušić","Mirza Delibašić");
		_storeItem ("Koji od ovih košarkaša je najviši?","Boban Marjanović","Zoran Sretenović","Miloš Teodosić","Danilo Anđušić");
		_storeItem ("Koji od ovih košarkaša je najviši?","Boban Marjanović","Predrag Danilović","Stefan Marković","Miloš Teodosić");
		_storeItem ("Koji od ovih košarkaša je najviši?","Boban Marjanović","Žarko Paspalj","Uroš Tripković","Stefan Marković");
		_storeItem ("Koji od ovih košarkaša je najviši?","Kosta Perović","Aleksandar Rašić","Milenko Tepić","Uroš Tripković");
		_storeItem ("Koji od ovih košarkaša je najviši?","Kosta Perović","Nemanja Nedović","Nikola Lončar","Milenko Tepić");
		_storeItem ("Koji od ovih košarkaša je najviši?","Kosta Perović","Aleksandar Đorđević","Igor Rakočević","Nikola Lončar");
		_storeItem ("Koji od ovih košarkaša je najviši?","Kosta Perović","Dragan Lukovski","Mirza Delibašić","Igor Rakočević");
		_storeItem ("Koji od ovih košarkaša je najviši?","Vlade Divac","Predrag Drobnjak","Danilo Anđušić","Mirza Delibašić");
		_storeItem ("Koji od ovih košarkaša je najviši?","Vlade Divac","Zoran Sretenović","Miloš Teodosić","Danilo Anđušić");
		_storeItem ("Koji od ovih košarkaša je najviši?","Vlade Divac","Predrag Danilović","Stefan Marković","Miloš Teodosić");
		_storeItem ("Koji od ovih košarkaša je najviši?","Vlade Divac","Žarko Paspalj","Uroš Tripković","Stefan Marković");
		_storeItem ("Koji od ovih košarkaša je najviši?","Željko Rebrača","Aleksandar Rašić","Milenko Tepić","Uroš Tripković");
		_storeItem ("Koji od ovih košarkaša je najviši?","Željko Rebrača","Nemanja Nedović","Nikola Lončar","Milenko Tepić");
		_storeItem ("Koji od ovih košarkaša je najviši?","Željko Rebrača","Aleksandar Đorđević","Igor Rakočević","Nikola Lončar");
		_storeItem ("Koji od ovih košarkaša je najviši?","Željko Rebrača","Dragan Lukovski","Mirza Delibašić","Igor Rakočević");
		//========================================================================
		_storeItem ("Koje godine je rođen Miloš Teodosić?","1987","1974","1977","1984");
		_storeItem ("Koje godine je rođen Marko Simonović?","1986","1987","1980","1982");
		_storeItem ("Koje godine je rođen Stefan Jović?","1990","1986","1978","1991");
		_storeItem ("Koje godine je rođen Bogdan Bogdanović?","1992","1990","1975","1984");
		_storeItem ("Koje godine je rođen Nemanja Bjelica?","1988","1992","1968","1982");
		_storeItem ("Koje godine je rođen Stefan Marković?","1988","1991","1980","1977");
		_storeItem ("Koje godine je rođen Nikola Kalinić?","1991","1988","1973","1984");
		_storeItem ("Koje godine je rođen Stefan Birčević?","1989","1991","1975","1982");
		_storeItem ("Koje godine je rođen Nenad Krstić?","1983","1989","1978","1991");
		_storeItem ("Koje godine je rođen Miroslav Raduljica?","1988","1983","1981","1984");
		_storeItem ("Koje godine je rođen Raško Katić?","1980","1988","1972","1982");
		_storeItem ("Koje godine je rođen Vladimir Štimac?","1987","1980","1973","1991");
		_storeItem ("Koje godine je rođen Željko Rebrača?","1972","1987","1977","1984");
		_storeItem ("Koje godine je rođen Duško Savanović?","1983","1972","1967","1982");
		_storeItem ("Koje godine je rođen Milenko Tepić?","1987","1983","1977","1991");
		_storeItem ("Koje godine je rođen Aleksandar Rašić?","1984","1987","1980","1985");
		_storeItem ("Koje godine je rođen Ivan Paunić?","1987","1984","1978","1982");
		_storeItem ("Koje godine je rođen Milan Mačvan?","1989","1987","1975","1991");
		_storeItem ("Koje godine je rođen Kosta Perović?","1985","1989","1968","1984");
		_storeItem ("Koje godine je rođen Marko Marinović?","1983","1985","1990","1977");
		_storeItem ("Koje godine je rođen Ognjen Aškrabić?","1979","1983","1973","1991");
		_storeItem ("Koje godine je rođen Vule Avdalović?","1981","1979","1975","1984");
		_storeItem ("Koje godine je rođen Predrag Stojaković?","1977","1981","1978","1990");
		_storeItem ("Koje godine je rođen Vladimir Radmanović?","1980","1977","1981","1991");
		_storeItem ("Koje godine je rođen Marko Jarić?","1978","1980","1972","1990");
		_storeItem ("Koje godine je rođen Predrag Drobnjak?","1975","1978","1993","1991");
		_storeItem ("Koje godine je rođen Vlade Divac?","1968","1975","1982","1990");
		_storeItem ("Koje godine je rođen Miloš Vujanić?","1980","1968","1967","1991");
		_storeItem ("Koje godine je rođen Dejan Tomašević?","1973","1980","1986","1990");
		_storeItem ("Koje godine je rođen Milan Gurović?","1975","1973","1990","1991");
		_storeItem ("Koje godine je rođen Igor Rakočević?","1978","1975","1992","1990");
		_storeItem ("Koje godine je rođen Žarko Čabarkapa?","1981","1978","1988","1991");
		_storeItem ("Koje godine je rođen Dejan Koturović?","1972","1981","1988","1990");
		_storeItem ("Koje godine je rođen Dejan Bodiroga?","1973","1972","1991","1981");
		_storeItem ("Koje godine je rođen Nikola Lončar?","1972","1976","1989","1982");
		_storeItem ("Koje godine je rođen Aleksandar Đorđević?","1967","1972","1983","1990");
		_storeItem ("Koje godine je rođen Miroslav Berić?","1973","1967","1988","1991");
		//========================================================================
		_storeItem ("Za koju NBA ekipu je nastupao Aleksandar Đorđević?","Portland","Majami","Hjuston","Indijana");
		_storeItem ("Za koju NBA ekipu je nastupao Žarko Paspalj?","San Antonio","LA Lejkers","Toronto","Milvoki");
		_storeItem ("Za koju NBA ekipu je nastupao Igor Rakočević?","Minesota","Juta","Šarlot","Nju Jork");
		_storeItem ("Za koju NBA ekipu je nastupao Dragan Tarlać?","Čikago","Golden Stejt","Nju Orleans","LA Klipers");
		_storeItem ("Za koju NBA ekipu je nastupao Nemanja Nedović?","Golden Stejt","LA Lejkers","Toronto","Milvoki");
		_storeItem ("Za koju NBA ekipu je nastupao Predrag Savović?","Denver","LA Lejkers","Toronto","Milvoki");
		_storeItem ("Za koju NBA ekipu je nastupao Radisav Ćurčić?","Dalas","Juta","Šarlot","Nju Jork");
		_storeItem ("Za koju NBA ekipu je nastupao Rastko Cvetković?","Denver","Golden Stejt","Nju Orleans","LA Klipers");
		_storeItem ("Za koju NBA ekipu je nastupao Mile Ilić?","Nju Džersi","Dalas","Vankuver","Sijetl");
		_storeItem ("Koja je prva NBA ekipa u karijeri Aleksandra Pavlovića?","Juta","Portland","Hjuston","Indijana");
		_storeItem ("Koja je prva NBA ekipa u karijeri Ratka Varde?","Detroit","Portland","Hjuston","Indijana");
		_storeItem ("Koja je prva NBA ekipa u karijeri Darka Miličića?","Detroit","San Antonio","Toronto","Milvoki");
		_storeItem ("Koja je prva NBA ekipa u karijeri Nenada Krstića?","Nju Džersi","Minesota","Šarlot","Nju Jork");
		_storeItem ("Koja je prva NBA ekipa u karijeri Željka Rebrače?","Detroit","Čikago","Nju Orleans","LA Klipers");
		_storeItem ("Koja je prva NBA ekipa u karijeri Marka Jarića?","LA Klipersi","Golden Stejt","Toronto","Indijana");
		_storeItem ("Koja je prva NBA ekipa u karijeri Koste Perovića?","Golden Stejt","Nju Džersi","Vankuver","Milvoki");
		_storeItem ("Koja je prva NBA ekipa u karijeri Predraga Stojakovića?","Sakramento","Portland","Šarlot","Nju Jork");
		_storeItem ("Koja je prva NBA ekipa u karijeri Vlade Divca?","LA Lejkers","San Antonio","Nju Orleans","LA Klipers");
		_storeItem ("Koja je prva NBA ekipa u karijeri Vladimira Radmanovića?","Sijetl","Minesota","Toronto","Milvoki");
		_storeItem ("Koja je prva NBA ekipa u karijeri Predraga Danilovića?","Majami","Čikago","Vankuver","Sijetl");
		_storeItem ("Ko je bio prvi srpski košarkaš na NBA All Star utakmici?","Vlade Divac","Predrag Stojaković","Nenad Krstić","Predrag Danilović");
		_storeItem ("Ko je imao najviše nastupa na NBA All Star utakmicama od srpskih košarkaša?","Predrag Stojaković","Vlade Divac","Nenad Krstić","Predrag Danilović");
		_storeItem ("Koji srpski košarkaš je prvi osvojio NBA titulu?","Darko Miličić","Vlade Divac","Predrag Stojaković","Nenad Krstić");
		//========================================================================
		_storeItem ("Za koji tim je u sezoni 2014/15 nastupao Nikola Kalinić?","Crvena Zvezda","Mega Leks","Real Madrid","Cibona");
		_storeItem ("Za koji tim je u sezoni 2014/15 nastupao Vladimir Štimac?","Bajern Minhen","Metalac","Mega Leks","Uniks");
		_storeItem ("Za koji tim je u sezoni 2014/15 nastupao Miloš Teodosić?","CSKA Moskva","Olimpijakos","Metalac","Makabi");
		_storeItem ("Za koji tim je u sezoni 2014/15 nastupao Stefan Jović?","Crvena Zvezda","Panatanaikos","Olimpijakos","PAOK");
		_storeItem ("Za koji tim je u sezoni 2014/15 nastupao Nemanja Bjelica?","Fenerbahče","Po Ortez","Panatanaikos","Banvit");
		_storeItem ("Za koji tim je u sezoni 2014/15 nastupao Bogdan Bogdanović?","Fenerbahče","Montepaski","Po Ortez","Solnok");
		_storeItem ("Za koji tim je u sezoni 2014/15 nastupao Nenad Krstić?","Anadolu Efes","Barselona","Montepaski","MZT Skopje");
		_storeItem ("Za koji tim je u sezoni 2014/15 nastupao Boban Marjanović?","Crvena Zvezda","Real Madrid","Barselona","AEK");
		_storeItem ("Za koji tim je u sezoni 2014/15 nastupao Dragan Milosavljević?","Partizan","Mega Leks","Real Madrid","Cibona");
		_storeItem ("Za koji tim je u sezoni 2014/15 nastupao Milenko Tepić?","Partizan","Metalac","Mega Leks","Uniks");
		_storeItem ("Za koji tim je u sezoni 2014/15 nastupao Milan Mačvan?","Partizan","Olimpijakos","Metalac","Makabi");
		_storeItem ("Za koji tim je u sezoni 2014/15 nastupao Stefan Marković?","Unikaha","Panatanaikos","Olimpijakos","PAOK");
		_storeItem ("Za koji tim je u sezoni 2014/15 nastupao Zoran Erceg?","Galatasaraj","Po Ortez","Panatanaikos","Banvit");
		_storeItem ("Za koji tim je u sezoni 2014/15 nastupao Danilo Anđušić?","Bilbao Basket","Montepaski","Po Ortez","Solnok");
		_storeItem ("Za koji tim je u sezoni 2014/15 nastupao Vasilije Micić?","Bajern Minhen","Barselona","Montepaski","MZT Skopje");
		_storeItem ("Za koji tim je u sezoni 2014/15 nastupao Duško Savanović?","Bajern Minhen","Real Madrid","Barselona","AEK");
		//========================================================================
		_storeItem ("Otac kog našeg košarkaša je jedan od najuspešnijih stonotenisera naše zemlje svih vremena?","Nikole Kalinića","Novice Veličkovića","Miloša Teodosića","Miroslava Berića");
		_storeItem ("Koliko je poena postigao Aleksandar Đorđević protiv Litvanije u finalu EP 1995?","41","33","29","50");
		_storeItem ("Ko od navedenih nije učestvovao na Olimpijskim igrama 1996?","Dejan Koturović","Saša Obradović","Predrag Danilović","Aleksandar Đorđević");
		_storeItem ("Ko od navedenih nije učestvovao na Olimpijskim igrama 2000?","Aleksandar Đorđević","Dejan Bodiroga","Saša Obradović","Predrag Danilović");
		_storeItem ("Ko od navedenih nije učestvovao na Olimpijskim igrama 2000?","Nikola Lončar","Dejan Bodiroga","Saša Obradović","Igor Rakočević");
		_storeItem ("Ko od navedenih nije učestvovao na Olimpijskim igrama 2000?","Vlade Divac","Dejan Bodiroga","Predrag Danilović","Igor Rakočević");
		_storeItem ("Ko od navedenih nije učestvovao na Olimpijskim igrama 2004?","Vlade Divac","Dejan Bodiroga","Vladimir Radmanović","Dejan Tomašević");
		_storeItem ("Ko od navedenih nije učestvovao na Olimpijskim igrama 2004?","Predrag Danilović","Dejan Bodiroga","Aleksandar Pavlović","Dejan Tomašević");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 1999?","Aleksandar Đorđević","Milan Gurović","Saša Obradović","Predrag Danilović");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 1999?","Miroslav Berić","Predrag Danilović","Dejan Bodiroga","Saša Obradović");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 1999?","Predrag Drobnjak","Milan Gurović","Saša Obradović","Predrag Danilović");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 1999?","Željko Rebrača","Milan Gurović","Saša Obradović","Predrag Danilović");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 1999?","Dejan Koturović","Milan Gurović","Saša Obradović","Predrag Danilović");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2001?","Predrag Danilović","Vlado Šćepanović","Predrag Drobnjak","Predrag Stojaković");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2001?","Aleksandar Đorđević","Predrag Stojaković","Igor Rakočević","Marko Jarić");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2001?","Željko Rebrača","Predrag Stojaković","Igor Rakočević","Marko Jarić");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2001?","Milenko Topić","Marko Jarić","Dejan Milojević","Vlado Šćepanović");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2003?","Dejan Bodiroga","Vlado Šćepanović","Predrag Drobnjak","Kosta Perović");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2003?","Vlade Divac","Predrag Stojaković","Igor Rakočević","Milan Gurović");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2003?","Željko Rebrača","Predrag Stojaković","Igor Rakočević","Milan Gurović");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2003?","Predrag Danilović","Marko Jarić","Ognjen Aškrabić","Dušan Vukčević");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2005?","Saša Obradović","Vlado Šćepanović","Dejan Tomašević","Dejan Bodiroga");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2005?","Predrag Drobnjak","Željko Rebrača","Nenad Krstić","Darko Miličić");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2005?","Predrag Danilović","Nenad Krstić","Dejan Milojević","Vladimir Radmanović");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2005?","Predrag Stojaković","Željko Rebrača","Nenad Krstić","Darko Miličić");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2005?","Nemanja Aleksandrov","Dejan Milojević","Vlado Šćepanović","Željko Rebrača");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2007?","Nenad Krstić","Darko Miličić","Novica Veličković","Marko Jarić");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2007?","Predrag Stojaković","Vuk Radivojević","Milenko Tepić","Darko Miličić");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2007?","Dejan Bodiroga","Zoran Erceg","Marko Jarić","Darko Miličić");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2009?","Marko Kešelj","Novica Veličković","Nemanja Bjelica","Stefan Marković");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2009?","Aleksandar Rašić","Miroslav Raduljica","Ivan Paunić","Nenad Krstić");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2009?","Duško Savanović","Milan Mačvan","Miloš Teodosić","Stefan Marković");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2009?","Boban Marjanović","Uroš Tripković","Bojan Popović","Nenad Krstić");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2011?","Novica Veličković","Miloš Teodosić","Milan Mačvan","Marko Kešelj");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2011?","Uroš Tripković","Milenko Tepić","Boban Marjanović","Nemanja Bjelica");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2011?","Bojan Popović","Nenad Krstić","Marko Kešelj","Milan Mačvan");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2011?","Tadija Dragićević","Kosta Perović","Nemanja Bjelica","Boban Marjanović");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2013?","Kosta Perović","Nemanja Nedović","Raško Katić","Danilo Anđušić");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2013?","Marko Kešelj","Vasilije Micić","Vladimir Štimac","Đorđe Gagić");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2013?","Duško Savanović","Bogdan Bogdanović","Danilo Anđušić","Nemanja Nedović");
		_storeItem ("Ko od navedenih nije učestvovao na Evropskom prvenstvu 2013?","Miloš Teodosić","Nikola Kalinić","Đorđe Gagić","Vasilije Micić");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 1998?","Milan Gurović","Dejan Bodiroga","Nikola Bulatović","Saša Obradović");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 1998?","Vlade Divac","Vlado Šćepanović","Dejan Tomašević","Nikola Lončar");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 1998?","Dejan Koturović","Saša Obradović","Željko Rebrača","Dejan Bodiroga");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 1998?","Predrag Danilović","Nikola Lončar","Aleksandar Đorđević","Vlado Šćepanović");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2002?","Predrag Danilović","Dejan Bodiroga","Milan Gurović","Vlade Divac");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2002?","Aleksandar Đorđević","Žarko Čabarkapa","Dejan Tomašević","Milan Gurović");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2002?","Dragan Lukovski","Igor Rakočević","Miloš Vujanić","Dejan Tomašević");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2002?","Saša Obradović","Vlade Divac","Vule Avdalović","Dejan Bodiroga");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2014?","Vasilje Micić","Stefan Birčević","Marko Simovnović","Stefan Jović");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2014?","Marko Kešelj","Nenad Krstić","Stefan Birčević","Marko Simovnović");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2014?","Đorđe Gagić","Miloš Teodosić","Nenad Krstić","Stefan Birčević");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2014?","Boban Marjanović","Nikola Kalinić","Miloš Teodosić","Nenad Krstić");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2014?","Milan Mačvan","Stefan Marković","Nikola Kalinić","Miloš Teodosić");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2014?","Duško Savanović","Vladimir Štimac","Stefan Marković","Nikola Kalinić");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2014?","Ognjen Kuzmić","Raško Katić","Vladimir Štimac","Stefan Marković");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2014?","Vladimir Micov","Stefan Jović","Raško Katić","Vladimir Štimac");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2014?","Nemanja Nedović","Marko Simovnović","Stefan Jović","Raško Katić");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2014?","Milenko Tepić","Vladimir Štimac","Stefan Marković","Nikola Kalinić");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2014?","Aleksandar Rašić","Raško Katić","Vladimir Štimac","Stefan Marković");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2014?","Uroš Tripković","Stefan Jović","Raško Katić","Vladimir Štimac");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2014?","Novica Veličković","Marko Simovnović","Stefan Jović","Raško Katić");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2014?","Vladimir Lučić","Vladimir Štimac","Stefan Marković","Nikola Kalinić");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2014?","Nemanja Dangubić","Raško Katić","Vladimir Štimac","Stefan Marković");
		_storeItem ("Ko od navedenih nije učestvovao na Svetskom prvenstvu 2014?","Nemanja Krstić","Stefan Jović","Raško Katić","Vladimir Štimac");
		//========================================================================
		_storeItem ("Koji od navedenih košarkaša je nedavno nastupao za klub iz Kine?","Miroslav Raduljica","Nemanja Dangubić","Raško Katić","Vladimir Štimac");
		_storeItem ("Koji od navedenih košarkaša je nedavno nastupao za klub iz Irana?","Mile Ilić","Miroslav Raduljica","Nemanja Dangubić","Raško Katić");
		_storeItem ("Koji od navedenih košarkaša je nastupao za klub iz Libana?","Vladan Vukosavljević","Raško Katić","Ratko Varda","Jovo Stanojević");
		_storeItem ("Koji od navedenih košarkaša je nastupao za klub iz Irana?","Ratko Varda","Miroslav Raduljica","Nemanja Dangubić","Raško Katić");
		_storeItem ("Koji naš košarkaš ima osvojene bronzu, srebro i zlato sa Univerzitetskom reprezentacijom?","Strahinja Milošević","Nemanja Protić","Vladimir Štimac","Marko Simonović");
		_storeItem ("Koji od navedenih košarkaša je nastupao i za Crvenu Zvezdu i za Partizan?","Jovo Stanojević","Miloš Teodosić","Dejan Musli","Zoran Savić");
		_storeItem ("Koji od navedenih košarkaša je nastupao i za Crvenu Zvezdu i za Partizan?","Miloš Vujanić","Darko Miličić","Željko Rebrača","Predrag Danilović");
		_storeItem ("Koji od navedenih košarkaša je nastupao i za Crvenu Zvezdu i za Partizan?","Dejan Tomašević","Dejan Bodiroga","Dejan Milojević","Predrag Stojaković");
		_storeItem ("Koji od navedenih košarkaša je nastupao i za Crvenu Zvezdu i za Partizan?","Strahinja Milošević","Dejan Milojević","Darko Miličić","Zoran Savić");
		_storeItem ("Koji od navedenih košarkaša je nastupao i za Crvenu Zvezdu i za Partizan?","Raško Katić","Miroslav Raduljica","Vuk Radivojević","Predrag Danilović");
		_storeItem ("Koji od navedenih košarkaša je nastupao i za Crvenu Zvezdu i za Partizan?","Vlade Divac","Vladimir Štimac","Zoran Erceg","Predrag Stojaković");
		_storeItem ("Koji od navedenih košarkaša je nastupao i za Crvenu Zvezdu i za Partizan?","Milan Gurović","Marko Simonović","Novica Veličković","Predrag Stojaković");
		_storeItem ("Koji od navedenih košarkaša je nastupao i za Crvenu Zvezdu i za Partizan?","Dražen Dalipagić","Milenko Tepić","Miroslav Raduljica","Dragan Kićanović");
		_storeItem ("Koji od navedenih košarkaša je nastupao i za Crvenu Zvezdu i za Partizan?","Zoran Slavnić","Zlatko Bolić","Milan Mačvan","Dragan Kićanović");
		_storeItem ("Koje godine je osnovan Košarkaški Savez Srbije?","1948","1953","1970","1923");
		_storeItem ("Koliko odličja sa velikih takmičenja ima Dražen Dalipagić?","12","10","15","8");
		_storeItem ("Koliko odličja sa velikih takmičenja ima Dragan Kićanović?","10","8","12","15");
		_storeItem ("Ko je prvi naš košarkaš koji je igrao NBA finale?","Vlade Divac","Darko Miličić","Predrag Stojaković","Vladimir Radmanović");
		//========================================================================
	}

	/// <summary>
	/// Creates one QuizItem from a question and four answers and appends it to the end of _list.
	/// Because it only appends, the new item's index equals the current count before the call. With
	/// three earlier calls, for example, this item lands at index 3. Nothing is validated, so null
	/// or empty strings are stored as given.
	/// </summary>
	private void _storeItem(string q, string a1, string a2, string a3, string a4) {
		// Creates the list lazily on the first call. The constructor always calls this method, so
		// after construction _list is non-null whenever at least one item was stored.
		if(_list == null) _list = new List<QuizItem>();
		QuizItem qi = new QuizItem();
		qi.question = q;
		qi.answer1 = a1;
		qi.answer2 = a2;
		qi.answer3 = a3;
		qi.answer4 = a4;
		// Index 0 means answer1 is the correct answer. MakeRandomOrder does not read this field
		// itself, so a caller has to pass the value in through its ref parameter to keep the same
		// convention.
		qi.correct = 0;
		// QuizItem is a struct, so the list holds its own copy of qi. Changing qi after this line
		// would not affect the stored entry.
		_list.Add(qi);
	}

	//-------------------------------------------------------------------------- GetCount
	public int GetCount() {
		// Valid indexes for GetItem are 0 up to this value minus one.
		return _list.Count;
	}
	
	//-------------------------------------------------------------------------- GetItem
	public QuizItem GetItem(int index) {
		// Returns the item by position in constructor call order. An index below zero or at or
		// above GetCount throws ArgumentOutOfRangeException from the List indexer. Because
		// QuizItem is a struct, the caller gets a copy, and assigning to its fields leaves the
		// stored entry unchanged.
		return _list[index];
	}
		
//------------------------------------------------------------ QuizItem STRUCT
	public struct QuizItem {
		//-------------------------------------------------------------------------- Data
		public string question;
		/// <summary>
		/// Index of the correct answer among answer1 to answer4 in their stored order, which
		/// _storeItem always sets to 0. Inside MakeRandomOrder the parameter with the same name
		/// hides this field, so the method works only from what the caller passes in.
		/// </summary>
		public int correct;
		/// <summary>
		/// The four answers are kept in stored order: answer1 to answer4 map to indexes 0 to 3
		/// before shuffling.
		/// </summary>
		public string answer1;
		public string answer2;
		public string answer3;
		public string answer4;
		
		//-------------------------------------------------------------------------- MakeRandomOrder
		public List<string> MakeRandomOrder(ref int correct) {
			// Returns a new list of the four answers in shuffled order and updates correct to the
			// index where the correct answer now sits. The caller passes the correct answer's
			// stored index, normally the item's correct field, which is 0. The method tags that
			// answer with a marker suffix, shuffles by random swaps, finds the tagged entry,
			// records its position and strips the marker. The struct's own fields are never
			// modified, so repeated calls on the same item start again from the stored order.
			List<string> list = new List<string>(4);
			list.Add(answer1);
			list.Add(answer2);
			list.Add(answer3);
			list.Add(answer4);
			
			// Marks exactly the answer at the incoming correct index. If correct is negative or
			// above 3, nothing is tagged and no exception is thrown, and the search after the
			// shuffle then leaves correct unchanged.
			for(int i=0;i<4;i++) {
				if(i == correct) {
					// Appends the two-character marker to the list entry only. Strings are
					// immutable, so answer1 to answer4 on the struct stay untagged. An answer that
					// already ends in "-Y" would be confused with the marker, so answer texts must
					// not end that way.
					list[i] += "-Y";
				}
			}
			
			// Makes twelve passes. Position i % 4 cycles through 0, 1, 2, 3 three times, so each
			// slot gets three chances to be swapped with a random slot. Example with A-Y, B, C, D:
			// at i=0 the coin passes and r=2, giving C, B, A-Y, D. At i=1 the coin fails and
			// nothing changes. Later passes may move A-Y again, and its final position is whatever
			// remains after pass eleven.
			for(int i=0;i<12;i++) {
				// Unity's Random.value is a float between 0 and 1, so about half the passes swap.
				// It uses Unity's shared global random state, so other code that seeds or draws
				// from UnityEngine.Random changes which swaps happen here.
				if(UnityEngine.Random.value < 0.5f) {
					// With int arguments Random.Range excludes the upper bound, so r is 0, 1, 2 or 3.
					int r = UnityEngine.Random.Range(0,4);
					// Swaps the random slot r with the slot for this pass. When r equals i % 4 the
					// swap leaves the list unchanged, which is allowed.
					string temp = list[r];
					list[r] = list[i % 4];
					list[i % 4] = temp;
				}
			}
			
			// Scans in index order for the tagged answer after shuffling. Swaps only move entries,
			// so the one tag added earlier is still on exactly one entry, unless none was added
			// because correct was out of range.
			for(int i=0;i<4;i++) {
				// Identifies the correct answer by its marker rather than by comparing text. This
				// still works when a distractor has the same wording as the correct answer.
				if(list[i].EndsWith("-Y")) {
					// Writes the new position back through ref, so the caller's variable now
					// points at the correct answer in the returned list. Continuing the example
					// where A-Y ended at index 2, correct becomes 2.
					correct = i;
					// Removes exactly the two marker characters, so the returned text equals the
					// stored answer. For example, "A-Y" becomes "A".
					list[i] = list[i].Substring(0,list[i].Length-2);
					// Stops at the first match so that only one answer is reported and stripped.
					// With the tag placed once, this is also the only match.
					break;
				}
			}
			
			// The list is new on every call and belongs to the caller, so changing it does not
			// affect the QuizItem or later shuffles. It always holds four entries, including null
			// or empty answers as stored.
			return list;
		}
	}	
}
