-- New game: the page labels (209-212), the Skip button (173) and the opening cutscene's lines.
INSERT INTO Language (ID, english, chinese, tw_chinese, japanese) VALUES
(173, 'Skip', '跳过', '跳過', 'スキップ'),
(209, 'Enter your name and pick a look', '输入名字并选择外观', '輸入名字並選擇外觀', '名前を入力して姿を選んでください'),
(210, 'Next', '下一步', '下一步', '次へ'),
(211, 'Choose your pet', '选择你的宠物', '選擇你的寵物', 'ペットを選んでください'),
(212, 'Start', '开始', '開始', 'はじめる');

-- 0-11 are captions; 12 and 13 are the two shopkeepers, 14-17 the voice behind the smoking door.
INSERT INTO NewGameLines (ID, _en, _cn, _tw, _jp) VALUES
(0, 'Long ago, monsters roamed the land.', '很久以前，大地上怪物横行。', '很久以前，大地上怪物橫行。', '昔々、大地には魔物があふれていた。'),
(1, 'Brave adventurers rose to fight them.', '勇敢的冒险者挺身而出。', '勇敢的冒險者挺身而出。', '勇敢な冒険者たちが立ち上がった。'),
(2, 'Every adventurer needs a good weapon.', '每个冒险者都需要一把好武器。', '每個冒險者都需要一把好武器。', '冒険者には良い武器が欠かせない。'),
(3, 'So weapon shops opened in every town.', '于是，每座城镇都开起了武器店。', '於是，每座城鎮都開起了武器店。', 'こうして、どの町にも武器屋ができた。'),
(4, 'In a small town lived a young apprentice.', '小镇上住着一位年轻的学徒。', '小鎮上住著一位年輕的學徒。', '小さな町に、若い見習いがいた。'),
(5, 'The apprentice dreamed of forging great weapons.', '学徒梦想着打造出色的武器。', '學徒夢想著打造出色的武器。', '見習いの夢は、すごい武器を作ること。'),
(6, 'But first, a master was needed.', '但首先，得找到一位师傅。', '但首先，得找到一位師傅。', 'でもまずは、師匠を見つけなければ。'),
(7, 'So the apprentice went from shop to shop.', '于是学徒一家一家店去拜访。', '於是學徒一家一家店去拜訪。', '見習いは店を一軒ずつ訪ねた。'),
(8, 'That is how the apprentice met you.', '学徒就这样遇见了你。', '學徒就這樣遇見了你。', 'こうして見習いはあなたと出会った。'),
(9, 'A tiny shop, full of smoke and dreams.', '一间小小的店，满是烟雾与梦想。', '一間小小的店，滿是煙霧與夢想。', '煙と夢でいっぱいの、小さな店。'),
(10, 'Together you will make it the finest in the land.', '你们将一起让它成为最棒的店。', '你們將一起讓它成為最棒的店。', '二人でこの店を一番にしよう。'),
(11, 'Your story begins now.', '你的故事，现在开始。', '你的故事，現在開始。', 'あなたの物語が、今始まる。'),
(12, 'No apprentices here. Next!', '我们不收学徒。下一位！', '我們不收學徒。下一位！', '見習いはいらないよ。次！'),
(13, 'Come back when you are famous.', '等你出名了再来吧。', '等你出名了再來吧。', '有名になったらまた来な。'),
(14, 'Boom!', '轰！', '轟！', 'ドカーン！'),
(15, 'Oops, too much fire...', '哎呀，火太大了……', '哎呀，火太大了……', 'おっと、火が強すぎた…'),
(16, 'Boom! Boom!', '轰！轰！', '轟！轟！', 'ドカーン！ドカーン！'),
(17, 'Cough... It worked!', '咳咳……成功了！', '咳咳……成功了！', 'ゴホッ…できた！');
